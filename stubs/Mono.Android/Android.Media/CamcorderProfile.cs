// Stands in for Mono.Android's Android.Media.CamcorderProfile (android.media.CamcorderProfile): the
// recording settings for a camera and quality: the camera's largest video size at 30 fps, H.264
// video and AAC audio (stereo, 48 kHz).
using Android.Hardware;
using Android.Runtime;

namespace Android.Media
{
	[Register ("android/media/CamcorderProfile", DoNotGenerateAcw = true)]
	public class CamcorderProfile : Java.Lang.Object
	{
		CamcorderProfile ()
		{
		}

		public static CamcorderProfile Get (int cameraId, CamcorderQuality quality)
		{
			var size = Camera.LargestVideoSize (cameraId);
			return new CamcorderProfile {
				Quality = quality,
				VideoFrameWidth = size.Width,
				VideoFrameHeight = size.Height,
				VideoFrameRate = 30,
				VideoBitRate = 17000000,
				AudioBitRate = 96000,
				AudioSampleRate = 48000,
				AudioChannels = 2,
			};
		}

		public CamcorderQuality Quality { get; set; }
		public int VideoFrameWidth { get; set; }
		public int VideoFrameHeight { get; set; }
		public int VideoFrameRate { get; set; }
		public int VideoBitRate { get; set; }
		public int AudioBitRate { get; set; }
		public int AudioSampleRate { get; set; }
		public int AudioChannels { get; set; }
	}

	public enum CamcorderQuality
	{
		Low = 0,
		High = 1,
	}
}
