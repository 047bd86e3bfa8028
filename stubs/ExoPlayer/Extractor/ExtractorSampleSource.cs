// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.extractor.ExtractorSampleSource
// and extractor.mp4.Mp4Extractor (the video renderer that can't be had here). The renderers they
// are handed to are peers of Java classes with no JVM behind them and never read from them, so
// the source gives no reader and the extractor finds no media; the player learns the media's
// duration as the platform's MediaMetadataRetriever reads it (unknown when it can't be read).
using Android.Media;
using Android.Net;
using Xamarin.Exoplayer.Upstream;

namespace Xamarin.Exoplayer.Extractor
{
	public sealed class ExtractorSampleSource : Java.Lang.Object, ISampleSource
	{
		public ExtractorSampleSource (Uri uri, IDataSource dataSource, IAllocator allocator, int requestedBufferSize)
		{
			SampleSources.Made (() => DurationUs (uri.ToString ()));
		}

		static long DurationUs (string address)
		{
			System.Uri media;
			var retriever = new MediaMetadataRetriever ();
			try {
				retriever.SetDataSource (System.Uri.TryCreate (address, System.UriKind.Absolute, out media) && media.IsFile ? media.LocalPath : address);
			} catch (Java.Lang.IllegalArgumentException) {
				return TrackRenderer.UnknownTimeUs;
			}
			long durationMs;
			return long.TryParse (retriever.ExtractMetadata (MetadataKey.Duration), out durationMs) ? durationMs * 1000 : TrackRenderer.UnknownTimeUs;
		}

		public ISampleSourceSampleSourceReader Register ()
		{
			return null;
		}
	}
}

namespace Xamarin.Exoplayer.Extractor.Mp4
{
	public sealed class Mp4Extractor : Java.Lang.Object, IExtractor
	{
		const int ResultEndOfInput = -1;

		public void Init (IExtractorOutput p0)
		{
		}

		public int Read (IExtractorInput p0, PositionHolder p1)
		{
			return ResultEndOfInput;
		}

		public void Seek ()
		{
		}

		public bool Sniff (IExtractorInput p0)
		{
			return false;
		}
	}
}
