// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.ParserException (the video
// renderer that can't be had here): a manifest or stream that could not be parsed.
namespace Xamarin.Exoplayer
{
	public class ParserException : Java.IO.IOException
	{
		public ParserException (string message) : base (message)
		{
		}
	}
}
