// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.util.PlayerControl (the
// video renderer that can't be had here): media-controller style control of a player.
namespace Xamarin.Exoplayer.Util
{
	public class PlayerControl : Java.Lang.Object
	{
		readonly IExoPlayer exoPlayer;

		public PlayerControl (IExoPlayer exoPlayer)
		{
			this.exoPlayer = exoPlayer;
		}

		public bool IsPlaying {
			get { return exoPlayer.PlayWhenReady; }
		}

		public void Pause ()
		{
			exoPlayer.PlayWhenReady = false;
		}
	}
}
