/*
 * Builds the ExoPlayer video and audio track renderers for an HlsPlayer from one extracted media
 * source, which may be a local file or a remote URI. BuildRenderers feeds a shared allocator,
 * bandwidth meter and data source into a single ExtractorSampleSource. It then creates renderers
 * that read from that source, with the player as their event listener on its main handler. The
 * resulting array is handed back through player.OnRenderers.
 */
using Android.Content;
using Android.Media;
using Android.Net;
using Java.Lang;
using Java.Net;
using Java.Util.Regex;
using Xamarin.Exoplayer;
using Xamarin.Exoplayer.Drm;
using Xamarin.Exoplayer.Extractor;
using Xamarin.Exoplayer.Hls;
using Xamarin.Exoplayer.Text;
using Xamarin.Exoplayer.Text.Eia608;
using Xamarin.Exoplayer.Text.Ttml;
using Xamarin.Exoplayer.Upstream;

using NORDEMEX.SDK.Android.ExoPlayerHls;
using NORDEMEX.SDK.Core;
using NORDEMEX.Services;
using NORDEMEX.Services.Logging;
using NORDEMEX.SDK.Mobile.Shared;

namespace NORDEMEX.SDK.Android
{
	public class DefaultRendererBuilder : Object, HlsPlayer.IRendererBuilder
	{
		/// <summary>
		/// The allocator hands out 64 KiB chunks, and the sample source may hold
		/// BUFFER_SEGMENT_COUNT of them: 160 × 65,536 = 10,485,760 bytes (10 MiB) of buffered
		/// media.
		/// </summary>
		private static int BUFFER_SEGMENT_SIZE = 64 * 1024;
		private static int BUFFER_SEGMENT_COUNT = 160;
		private static int BUFFER_SIZE = 10 * 1024 * 1024;

		public string VideoDir;
		private string UserAgent;
		private IExtractor Extractor;

		public DefaultRendererBuilder (string userAgent, string videoDir, IExtractor extractor)
		{
			VideoDir = videoDir;
			UserAgent = userAgent;
			Extractor = extractor;
		}

		public void BuildRenderers (HlsPlayer player, HlsPlayer.IRendererBuilderCallback callback)
		{
			IAllocator allocator = new DefaultAllocator (BUFFER_SEGMENT_SIZE);

			Uri videoUri;
			// Paths that IsLocalPath accepts become file URIs through Uri.FromFile; any other
			// value is parsed as a URI string as it stands.
			if (VideoDir.IsLocalPath ()) {
				videoUri = Uri.FromFile (new Java.IO.File (VideoDir));
			} else {
				videoUri = Uri.Parse (VideoDir);
			}

			DefaultBandwidthMeter bandwidthMeter = new DefaultBandwidthMeter (player.MainHandler, null);
			IDataSource dataSource = new DefaultUriDataSource (Xamarin.Forms.Forms.Context, bandwidthMeter, UserAgent);
			ExtractorSampleSource sampleSource = new ExtractorSampleSource (videoUri, dataSource, allocator, (BUFFER_SEGMENT_COUNT * BUFFER_SEGMENT_SIZE));

			MediaCodecVideoTrackRenderer videoRenderer = new MediaCodecVideoTrackRenderer (sampleSource, null, true, (int)VideoScalingMode.ScaleToFit, 5000L, null, player.MainHandler, player, 50);
			MediaCodecAudioTrackRenderer audioRenderer = new MediaCodecAudioTrackRenderer (sampleSource, null, true, player.MainHandler, (MediaCodecAudioTrackRenderer.IEventListener)player);

			Xamarin.Exoplayer.TrackRenderer textRenderer = new TextTrackRenderer (sampleSource, player, player.MainHandler.Looper, new ISubtitleParser[0]);

			// The array is sized by HlsPlayer.RENDERER_COUNT and indexed by the player's TYPE_
			// constants; only the video and audio slots are filled here, so any other slot stays
			// null.
			TrackRenderer[] renderers = new TrackRenderer[HlsPlayer.RENDERER_COUNT];
			renderers[HlsPlayer.TYPE_VIDEO] = videoRenderer;
			renderers[HlsPlayer.TYPE_AUDIO] = audioRenderer;

			player.OnRenderers (null, null, renderers);
		}
    }
}
