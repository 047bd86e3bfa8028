// Replaces the ffmpeg-android FfmpegController. The Android library runs an ffmpeg binary packaged
// as a raw resource; here the work is handed on to the ffmpeg program on the PATH (Debian's ffmpeg).
// Each run is synchronous: the callback hears every output line (progress lines such as
// "frame=  120 fps=..." included), then the exit code.
using System;
using System.Diagnostics;
using System.Text;
using Android.Content;
using Org.Ffmpeg.Android.ShellUtils;

namespace Org.Ffmpeg.Android
{
	public class FfmpegController
	{
		const string FfmpegProgram = "ffmpeg";

		readonly string workingDirectory;

		// rawResId names the packaged ffmpeg binary on Android; the program on the PATH stands in for it.
		public FfmpegController (Context context, Java.IO.File fileTmp, int rawResId)
		{
			workingDirectory = fileTmp?.AbsolutePath;
		}

		// Re-encodes clipIn into clipOut through clipOut's video filter (scale, crop, transpose...),
		// on numCores threads. overwrite replaces an existing clipOut. The filter gets the frames as
		// stored, whatever the rotation the file gives them (the library's ffmpeg does not turn them;
		// its callers choose the transpose by the rotation).
		public void ScaleCropAndApplyFilterProperly (Clip clipIn, Clip clipOut, string numCores, bool overwrite, IShellCallback callback)
		{
			var command = new ProcessStartInfo (FfmpegProgram);
			command.ArgumentList.Add (overwrite ? "-y" : "-n");
			command.ArgumentList.Add ("-noautorotate");
			command.ArgumentList.Add ("-i");
			command.ArgumentList.Add (clipIn.Path);
			if (!string.IsNullOrEmpty (clipOut.VideoFilter)) {
				command.ArgumentList.Add ("-vf");
				command.ArgumentList.Add (clipOut.VideoFilter);
			}
			command.ArgumentList.Add ("-threads");
			command.ArgumentList.Add (numCores);
			command.ArgumentList.Add (clipOut.Path);
			Run (command, callback);
		}

		// Joins the clips that listFile names (one "file 'path'" line each, ffmpeg's concat list)
		// into clipOut without re-encoding.
		public void ConcatVideoFiles (string listFile, Clip clipOut, IShellCallback callback)
		{
			var command = new ProcessStartInfo (FfmpegProgram);
			foreach (var arg in new [] { "-y", "-f", "concat", "-safe", "0", "-i", listFile, "-c", "copy", clipOut.Path })
				command.ArgumentList.Add (arg);
			Run (command, callback);
		}

		void Run (ProcessStartInfo command, IShellCallback callback)
		{
			command.ArgumentList.Insert (0, "-nostdin");
			command.UseShellExecute = false;
			command.RedirectStandardOutput = true;
			command.RedirectStandardError = true;
			if (workingDirectory != null)
				command.WorkingDirectory = workingDirectory;

			int exitCode;
			using (var process = Process.Start (command)) {
				// ffmpeg writes its log and progress to stderr; progress lines end in '\r', not '\n'.
				var stdout = System.Threading.Tasks.Task.Run (() => ReadLines (process.StandardOutput, callback));
				ReadLines (process.StandardError, callback);
				stdout.Wait ();
				process.WaitForExit ();
				exitCode = process.ExitCode;
			}
			callback.ProcessComplete (exitCode);
		}

		static void ReadLines (System.IO.StreamReader reader, IShellCallback callback)
		{
			var line = new StringBuilder ();
			int c;
			while ((c = reader.Read ()) >= 0) {
				if (c != '\r' && c != '\n') {
					line.Append ((char) c);
					continue;
				}
				if (line.Length > 0) {
					lock (callback)
						callback.ShellOut (line.ToString ());
					line.Clear ();
				}
			}
			if (line.Length > 0)
				lock (callback)
					callback.ShellOut (line.ToString ());
		}
	}
}
