// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.hls.HlsSampleSource (the
// video renderer that can't be had here): its EventListener, the chunk source events of HLS.
using Xamarin.Exoplayer.Chunk;

namespace Xamarin.Exoplayer.Hls
{
	public sealed class HlsSampleSource : Java.Lang.Object
	{
		public interface IEventListener : IBaseChunkSampleSourceEventListener
		{
		}
	}
}
