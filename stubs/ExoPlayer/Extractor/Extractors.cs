// Stand-in for the ExoPlayer 1.x library (com.google.android.exoplayer.extractor), the video
// renderer that can't be had here: DefaultTrackOutput and PositionHolder, named in binding signatures.
namespace Xamarin.Exoplayer.Extractor
{
	public class DefaultTrackOutput : Java.Lang.Object
	{
	}

	public sealed class PositionHolder : Java.Lang.Object
	{
	}
}
