// Stand-in for the ExoPlayer 1.x library (com.google.android.exoplayer.dash.mpd), the video
// renderer that can't be had here: the manifest parts the binding names (RangedUri, UtcTimingElement).
namespace Xamarin.Exoplayer.Dash.Mpd
{
	public sealed class RangedUri : Java.Lang.Object
	{
	}

	public sealed class UtcTimingElement : Java.Lang.Object
	{
	}
}
