// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.ExoPlayer (the video
// renderer that can't be had here): the player's constants and ExoPlayer.Factory.
using Android.Runtime;

namespace Xamarin.Exoplayer
{
	[Register ("com/google/android/exoplayer/ExoPlayer", DoNotGenerateAcw = true)]
	public abstract class ExoPlayer
	{
		[Register ("STATE_IDLE")]
		public const int StateIdle = 1;

		[Register ("STATE_PREPARING")]
		public const int StatePreparing = 2;

		[Register ("STATE_BUFFERING")]
		public const int StateBuffering = 3;

		[Register ("STATE_READY")]
		public const int StateReady = 4;

		[Register ("STATE_ENDED")]
		public const int StateEnded = 5;

		[Register ("UNKNOWN_TIME")]
		public const long UnknownTime = -1;

		internal ExoPlayer ()
		{
		}
	}

	[Register ("com/google/android/exoplayer/ExoPlayer$Factory", DoNotGenerateAcw = true)]
	public static class ExoPlayerFactory
	{
		// A player with rendererCount renderer slots.
		public static IExoPlayer NewInstance (int rendererCount)
		{
			return new ExoPlayerImpl (rendererCount);
		}
	}
}
