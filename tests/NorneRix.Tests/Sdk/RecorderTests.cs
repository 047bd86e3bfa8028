/*
 * Runs the video recorder control on the Android host. Each test shows the control, then either
 * records one-second clips or imports a clip made at a given rotation, and pumps the host until
 * OnRecordingCompleted fires. Results are checked through MediaMetadataRetriever metadata and by
 * comparing tiny first frames that ffmpeg extracts. Files share a unique name prefix, so Clean can
 * remove them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Media;
using NORDEMEX.SDK.Android.Controls.VideoRecorder;
using NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace NorneRix.Tests.Sdk
{
	/// <summary>
	/// The recorder job: FormsVideoRecorder and its renderer record clips from the camera, then
	/// ffmpeg makes a 480x480 video of them (one clip directly, several joined).
	/// </summary>
	[Collection ("Android host")]
	public class RecorderTests
	{
		static readonly string Temp = Path.GetTempPath ();

		[Fact]
		public void RecordsTwoClipsAndJoinsThemInto480Square ()
		{
			AndroidHost.Enter ();
			// The unique name keeps this run's temp files apart and lets Clean delete them by
			// prefix.
			var name = "sdk-rec-" + Guid.NewGuid ().ToString ("N");
			var copy = Path.Combine (Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Test.mp4");
			// An old Test.mp4 copy is removed first, so the later existence check sees this run's
			// copy.
			File.Delete (copy);
			var recorder = new FormsVideoRecorder { RecordingFilePath = name };
			var progress = new List<int> ();
			VideoRecorderEventArgs completed = null;
			recorder.OnVideoConversionProgressChanged += (s, p) => progress.Add (p);
			recorder.OnRecordingCompleted += (s, e) => completed = e;
			using (AndroidHost.Show (recorder)) {
				Assert.IsType<DroidVideoRecorderRenderer> (Platform.GetRenderer (recorder));
				Record (recorder);
				Record (recorder);
				// ComposeVideo is set only after both clips, and starts the join.
				recorder.ComposeVideo = true;
				AndroidHost.Run (() => completed != null);
			}

			Assert.True (completed.Success);
			var output = Path.Combine (Temp, name + ".mp4");
			Assert.Equal (("480", "480"), Size (output));
			var clips = Duration (Path.Combine (Temp, name + "_Temp_1.mp4")) + Duration (Path.Combine (Temp, name + "_Temp_2.mp4"));
			// The joined video must last as long as the two clips together, within 300 ms either
			// side. For example, 1020 + 990 = 2010 accepts 1710 to 2310.
			Assert.InRange (Duration (output), clips - 300, clips + 300);
			Assert.True (File.Exists (copy));
			File.Delete (copy);
			Assert.NotEmpty (progress);
			// Progress must reach 100; the failure message lists every reported value.
			Assert.True (progress.Last () >= 100, string.Join (",", progress));
			Clean (name);
		}

		/// <summary>
		/// The filter turns the square upright: for a recorded clip by the camera (the phone held
		/// upright, the camera's picture on its side), for an imported video by its rotation.
		/// </summary>
		[Theory]
		[InlineData (CameraDevice.Front, -1, "transpose=2")]
		[InlineData (CameraDevice.Rear, -1, "transpose=1")]
		[InlineData (CameraDevice.Front, 90, "transpose=1")]
		[InlineData (CameraDevice.Front, 270, "transpose=2")]
		[InlineData (CameraDevice.Front, 180, null)]
		[InlineData (CameraDevice.Front, 0, null)]
		public void TurnsTheSquareByCameraOrRotation (CameraDevice camera, int importRotation, string turn)
		{
			AndroidHost.Enter ();
			var name = "sdk-turn-" + Guid.NewGuid ().ToString ("N");
			var recorder = new FormsVideoRecorder { RecordingFilePath = name };
			bool completed = false;
			recorder.OnRecordingCompleted += (s, e) => completed = e.Success;
			string source;
			using (AndroidHost.Show (recorder)) {
				recorder.Camera = camera;
				// A rotation of -1 means record from the camera; any other value imports a clip
				// made with that rotation.
				if (importRotation < 0) {
					Record (recorder);
					recorder.ComposeVideo = true;
					source = Path.Combine (Temp, name + "_Temp_1.mp4");
				} else {
					source = Path.Combine (Temp, name + "-in.mp4");
					TestMedia.MakeClip (source, importRotation);
					recorder.VideoFilePath = source;
					// An imported video is transformed rather than composed.
					recorder.TransformVideo = true;
				}
				AndroidHost.Run (() => completed);
			}

			Assert.Equal (("480", "480"), Size (Path.Combine (Temp, name + ".mp4")));
			var output = Frame (Path.Combine (Temp, name + ".mp4"), null);
			// The source's first frame is cut to its centre square three ways (unturned,
			// transpose=1 for a clockwise turn, transpose=2 for a counterclockwise turn). The way
			// whose pixels differ least from the output is the turn the recorder applied.
			var nearest = new [] { null, "transpose=1", "transpose=2" }
				.OrderBy (t => Frame (source, "scale=-1:480,crop=480:480" + (t == null ? "" : "," + t)).Zip (output, (a, b) => Math.Abs (a - b)).Sum ())
				.First ();
			Assert.Equal (turn, nearest);
			Clean (name);
		}

		static void Record (FormsVideoRecorder recorder)
		{
			recorder.Recording = true;
			// Pumps one second of camera between starting and stopping the recording.
			AndroidHost.Pump (TimeSpan.FromSeconds (1));
			recorder.Recording = false;
		}

		static void Clean (string name)
		{
			foreach (var file in Directory.GetFiles (Temp, name + "*"))
				File.Delete (file);
		}

		static (string, string) Size (string path)
		{
			var metadata = new MediaMetadataRetriever ();
			metadata.SetDataSource (path);
			// Width and height come back as strings, so callers compare them with ("480", "480").
			return (metadata.ExtractMetadata (MetadataKey.VideoWidth), metadata.ExtractMetadata (MetadataKey.VideoHeight));
		}

		static int Duration (string path)
		{
			var metadata = new MediaMetadataRetriever ();
			metadata.SetDataSource (path);
			// The duration metadata is in milliseconds.
			return int.Parse (metadata.ExtractMetadata (MetadataKey.Duration));
		}

		// The first frame as stored (not turned by its rotation), through the filter, as 16x16 grey.
		static byte[] Frame (string path, string filter)
		{
			var output = new MemoryStream ();
			// -noautorotate keeps the rotation tag from turning the frame, and the output is a
			// 16x16 one-byte grey image written to the stream.
			var args = new List<string> { "-noautorotate", "-i", path, "-frames:v", "1", "-vf", (filter == null ? "" : filter + ",") + "scale=16:16", "-f", "rawvideo", "-pix_fmt", "gray", "-" };
			TestMedia.Ffmpeg (output, args.ToArray ());
			// 16 x 16 one-byte pixels make 256 bytes; any other length means ffmpeg produced no
			// proper frame.
			Assert.Equal (256, output.Length);
			return output.ToArray ();
		}
	}
}
