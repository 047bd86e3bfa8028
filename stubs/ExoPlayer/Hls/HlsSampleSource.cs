// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.hls HlsChunkSource and
// HlsSampleSource (the video renderer that can't be had here): the chunk source of an HLS playlist
// and the sample source over it, with its EventListener (the chunk source events of HLS). The
// renderers they are handed to are peers of Java classes with no JVM behind them and never read
// from them, so no segment is loaded and the source gives no reader; the player learns the
// source's duration from its media playlist (unknown for a master playlist).
using Android.OS;
using Xamarin.Exoplayer.Audio;
using Xamarin.Exoplayer.Chunk;
using Xamarin.Exoplayer.Upstream;

namespace Xamarin.Exoplayer.Hls
{
	public sealed class HlsChunkSource : Java.Lang.Object
	{
		public const int AdaptiveModeNone = 0;
		public const int AdaptiveModeSplice = 1;
		public const int AdaptiveModeAbrupt = 3;

		public HlsChunkSource (IDataSource dataSource, string playlistUrl, HlsPlaylist playlist, IBandwidthMeter bandwidthMeter,
			int[] variantIndices, int adaptiveMode, AudioCapabilities audioCapabilities)
		{
			Playlist = playlist;
		}

		internal HlsPlaylist Playlist { get; private set; }
	}

	public sealed class HlsSampleSource : Java.Lang.Object, ISampleSource
	{
		public HlsSampleSource (HlsChunkSource chunkSource, int bufferSizeContribution, Handler eventHandler, IEventListener eventListener, int eventSourceId)
		{
			var media = chunkSource.Playlist as HlsMediaPlaylist;
			SampleSources.Made (() => media == null ? TrackRenderer.UnknownTimeUs : media.DurationUs);
		}

		public ISampleSourceSampleSourceReader Register ()
		{
			return null;
		}

		public interface IEventListener : IBaseChunkSampleSourceEventListener
		{
		}
	}
}
