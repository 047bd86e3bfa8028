// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.text.Cue (the video renderer
// that can't be had here): one subtitle cue, handed to text renderers.
namespace Xamarin.Exoplayer.Text
{
	public class Cue : Java.Lang.Object
	{
	}
}
