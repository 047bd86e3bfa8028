using System;
using System.Buffers.Binary;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace NorneRix.Tests.Sdk
{
	/// <summary>
	/// Test videos, made with ffmpeg when a test runs.
	/// </summary>
	static class TestMedia
	{
		// A 640x360 MP4 (test pattern, silence), one second long unless asked, whose track says it is
		// turned by the rotation, as a phone camera's file does: the track header's matrix (a, b, c, d) =
		// (cos, sin, -sin, cos) in 16.16 fixed point.
		public static void MakeClip (string path, int rotation = 0, int seconds = 1)
		{
			Ffmpeg (null, "-f", "lavfi", "-i", "testsrc=duration=" + seconds + ":size=640x360:rate=30", "-f", "lavfi", "-i", "anullsrc", "-t", seconds.ToString (),
				"-pix_fmt", "yuv420p", "-movflags", "+faststart", path);
			var data = File.ReadAllBytes (path);
			int tkhd = data.AsSpan ().IndexOf (Encoding.ASCII.GetBytes ("tkhd"));
			int matrix = tkhd + 4 + (data [tkhd + 4] == 1 ? 52 : 40);
			int cos = (int) Math.Round (Math.Cos (rotation * Math.PI / 180)), sin = (int) Math.Round (Math.Sin (rotation * Math.PI / 180));
			foreach (var (offset, value) in new [] { (0, cos), (4, sin), (12, -sin), (16, cos) })
				BinaryPrimitives.WriteInt32BigEndian (data.AsSpan (matrix + offset), value << 16);
			File.WriteAllBytes (path, data);
		}

		public static void Ffmpeg (Stream output, params string[] args)
		{
			var start = new ProcessStartInfo ("ffmpeg") { RedirectStandardOutput = true, RedirectStandardError = true };
			foreach (var arg in new [] { "-nostdin", "-y", "-loglevel", "error" }.Concat (args))
				start.ArgumentList.Add (arg);
			using (var process = Process.Start (start)) {
				var errors = process.StandardError.ReadToEndAsync ();
				process.StandardOutput.BaseStream.CopyTo (output ?? Stream.Null);
				process.WaitForExit ();
				Assert.True (process.ExitCode == 0, errors.Result);
			}
		}
	}
}
