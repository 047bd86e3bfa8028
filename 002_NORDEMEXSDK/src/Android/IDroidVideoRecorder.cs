/*
 * Declares the Android recording contract: start and stop recording to a path, toggle flash,
 * switch between the CameraDevice values, provide a preview ViewGroup, release the camera, and
 * transcode, transform or join the recorded clips listed in VideoList.
 */
using System.Collections.Generic;
using Android.Views;
using NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder;
namespace NORDEMEX.SDK.Android
{
	public interface IDroidVideoRecorder
	{
		double Percentage {get;set;}
		List<string> VideoList {get; set;}
		void CleanUp();
		void StartRecording(string recordingPath);
		void StopRecording();
		bool ActiveFlash {get; set;}
		void DisableIdleScreen();
		void EnableIdleScreen();
		void ComposeVideo();
		void SwitchCamera(CameraDevice cameraId);
		ViewGroup CreatePreviewSuface();
		bool NeedCameraRelease { get; }
		void ReleaseCamera ();
		void TranscodeAllVideos(int quality);
		void TransformExistingVideo(string filepath, string videoContent);
		void JoinVideosToUpload(List<string> VideoList);
		bool IsLastVideo { get; set;}
		int VideoCounter { get; }
	}
}
