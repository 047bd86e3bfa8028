// Stands in for Mono.Android's Android.Media.MediaRecorder (android.media.MediaRecorder): records
// from the camera and microphone into an MP4 file, in Android's order of calls (sources, profile,
// output file, Prepare, Start, Stop). The stand-in phone's camera sees a test pattern and its
// microphone silence: on Stop, Debian's ffmpeg writes that for the time recorded, at the profile's
// size and frame rate and the audio settings given.
using System;
using System.Diagnostics;
using System.Globalization;
using Android.Hardware;
using Android.Runtime;

namespace Android.Media
{
	[Register ("android/media/MediaRecorder", DoNotGenerateAcw = true)]
	public class MediaRecorder : Java.Lang.Object
	{
		enum State { Initial, Configured, Prepared, Recording, Released }

		State state;
		CamcorderProfile profile;
		string outputFile;
		int audioBitRate, audioSampleRate, audioChannels;
		readonly Stopwatch clock = new Stopwatch ();

		public MediaRecorder ()
		{
		}

		/// <summary>
		/// The camera is ignored. Android records from the camera passed in, but this stub always
		/// writes its test pattern.
		/// </summary>
		public void SetCamera (Camera c)
		{
		}

		/// <summary>
		/// The source is ignored. Unlike Android, this call never throws for being made in the
		/// wrong state, and it moves the stub to Configured even after Release.
		/// </summary>
		public void SetAudioSource (AudioSource audioSource)
		{
			state = State.Configured;
		}

		public void SetVideoSource (VideoSource videoSource)
		{
			state = State.Configured;
		}

		public void SetProfile (CamcorderProfile profile)
		{
			this.profile = profile;
			audioBitRate = profile.AudioBitRate;
			audioSampleRate = profile.AudioSampleRate;
			audioChannels = profile.AudioChannels;
		}

		public void SetAudioEncodingBitRate (int bitRate)
		{
			audioBitRate = bitRate;
		}

		public void SetAudioSamplingRate (int samplingRate)
		{
			audioSampleRate = samplingRate;
		}

		public void SetAudioChannels (int numChannels)
		{
			audioChannels = numChannels;
		}

		public void SetOutputFile (string path)
		{
			outputFile = path;
		}

		/// <summary>
		/// Android can also be set up with an output format and encoders. This stub has neither, so
		/// Prepare always needs SetProfile first.
		/// </summary>
		public void Prepare ()
		{
			if (state != State.Configured || profile == null || outputFile == null)
				throw new Java.Lang.IllegalStateException ("prepare called in an invalid state: " + state);
			state = State.Prepared;
		}

		public void Start ()
		{
			if (state != State.Prepared)
				throw new Java.Lang.IllegalStateException ("start called in an invalid state: " + state);
			state = State.Recording;
			clock.Restart ();
		}

		public void Stop ()
		{
			if (state != State.Recording)
				throw new Java.Lang.IllegalStateException ("stop called in an invalid state: " + state);
			clock.Stop ();
			state = State.Initial;
			Write (clock.Elapsed.TotalSeconds);
		}

		/// <summary>
		/// The audio settings are kept here, while Android forgets every setting. The next
		/// SetProfile overwrites them.
		/// </summary>
		public void Reset ()
		{
			state = State.Initial;
			profile = null;
			outputFile = null;
		}

		public void Release ()
		{
			state = State.Released;
		}

		void Write (double seconds)
		{
			var inv = CultureInfo.InvariantCulture;
			var command = new ProcessStartInfo ("ffmpeg") { UseShellExecute = false, RedirectStandardError = true };
			foreach (var arg in new [] {
				"-nostdin", "-y", "-loglevel", "error",
				"-f", "lavfi", "-i", string.Format (inv, "testsrc=size={0}x{1}:rate={2}", profile.VideoFrameWidth, profile.VideoFrameHeight, profile.VideoFrameRate),
				"-f", "lavfi", "-i", string.Format (inv, "anullsrc=sample_rate={0}:channel_layout={1}", audioSampleRate, audioChannels == 1 ? "mono" : "stereo"),
				"-t", seconds.ToString ("0.###", inv),
				"-c:v", "libx264", "-preset", "ultrafast", "-pix_fmt", "yuv420p", "-r", profile.VideoFrameRate.ToString (inv),
				"-c:a", "aac", "-b:a", audioBitRate.ToString (inv),
				"-f", "mp4", outputFile })
				command.ArgumentList.Add (arg);
			using (var process = Process.Start (command)) {
				var errors = process.StandardError.ReadToEnd ();
				process.WaitForExit ();
				if (process.ExitCode != 0)
					throw new Java.Lang.RuntimeException ("stop failed: " + errors);
			}
		}
	}

	public enum AudioSource
	{
		Default = 0,
		Mic = 1,
		Camcorder = 5,
	}

	public enum VideoSource
	{
		Default = 0,
		Camera = 1,
	}
}
