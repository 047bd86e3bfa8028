// Stands in for Mono.Android's Android.Media.MediaMetadataRetriever (android.media.MediaMetadataRetriever):
// reads a media file's metadata (duration in ms, video width, height and rotation in degrees) as
// strings, null for what the file lacks. The reading is handed on to ffprobe (Debian's ffmpeg).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text.Json;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.Media
{
	[Register ("android/media/MediaMetadataRetriever", DoNotGenerateAcw = true)]
	public class MediaMetadataRetriever : Java.Lang.Object
	{
		readonly Dictionary<MetadataKey, string> metadata = new Dictionary<MetadataKey, string> ();

		public MediaMetadataRetriever ()
		{
		}

		public void SetDataSource (string path)
		{
			metadata.Clear ();
			var command = new ProcessStartInfo ("ffprobe") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			foreach (var arg in new [] { "-v", "error", "-print_format", "json", "-show_format", "-show_streams", path })
				command.ArgumentList.Add (arg);
			string output;
			using (var process = Process.Start (command)) {
				var errors = process.StandardError.ReadToEndAsync ();
				output = process.StandardOutput.ReadToEnd ();
				process.WaitForExit ();
				if (process.ExitCode != 0)
					throw new Java.Lang.IllegalArgumentException ("setDataSource failed: " + errors.Result);
			}

			using (var json = JsonDocument.Parse (output)) {
				var root = json.RootElement;
				JsonElement format, duration;
				if (root.TryGetProperty ("format", out format) && format.TryGetProperty ("duration", out duration))
					metadata [MetadataKey.Duration] = ((long) Math.Round (double.Parse (duration.GetString (), CultureInfo.InvariantCulture) * 1000)).ToString (CultureInfo.InvariantCulture);
				JsonElement streams;
				if (!root.TryGetProperty ("streams", out streams))
					return;
				foreach (var stream in streams.EnumerateArray ()) {
					if (stream.GetProperty ("codec_type").GetString () != "video")
						continue;
					metadata [MetadataKey.VideoWidth] = stream.GetProperty ("width").GetInt32 ().ToString (CultureInfo.InvariantCulture);
					metadata [MetadataKey.VideoHeight] = stream.GetProperty ("height").GetInt32 ().ToString (CultureInfo.InvariantCulture);
					metadata [MetadataKey.VideoRotation] = Rotation (stream).ToString (CultureInfo.InvariantCulture);
					break;
				}
			}
		}

		// Android gives the clockwise angle to turn the picture by; ffprobe gives it as the rotate
		// tag or as the display matrix's (counter-clockwise) rotation.
		static int Rotation (JsonElement stream)
		{
			JsonElement tags, rotate, sideData;
			if (stream.TryGetProperty ("tags", out tags) && tags.TryGetProperty ("rotate", out rotate))
				return (int.Parse (rotate.GetString (), CultureInfo.InvariantCulture) % 360 + 360) % 360;
			if (stream.TryGetProperty ("side_data_list", out sideData))
				foreach (var data in sideData.EnumerateArray ())
					if (data.TryGetProperty ("rotation", out rotate))
						return ((-(int) Math.Round (rotate.GetDouble ())) % 360 + 360) % 360;
			return 0;
		}

		public Task SetDataSourceAsync (string path)
		{
			return Task.Run (() => SetDataSource (path));
		}

		public string ExtractMetadata (MetadataKey keyCode)
		{
			string value;
			return metadata.TryGetValue (keyCode, out value) ? value : null;
		}
	}

	/// <summary>
	/// Only four of Android's metadata keys are defined in this stub, with the same numbers that
	/// Android gives them. Any other key has no name here.
	/// </summary>
	public enum MetadataKey
	{
		Duration = 9,
		VideoWidth = 18,
		VideoHeight = 19,
		VideoRotation = 24,
	}
}
