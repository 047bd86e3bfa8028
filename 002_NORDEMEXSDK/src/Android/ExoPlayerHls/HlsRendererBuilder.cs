using Android.Media;
using Xamarin.Exoplayer;
using Xamarin.Exoplayer.Audio;
using Xamarin.Exoplayer.Hls;
using Xamarin.Exoplayer.Upstream;
using Xamarin.Exoplayer.Util;

namespace NORDEMEX.SDK.Android.ExoPlayerHls
{
    /// <summary>
    /// Builds the renderers for an HLS playlist (.m3u8 URL), the sibling of DefaultRendererBuilder:
    /// the playlist is loaded first, then one HLS sample source feeds the video and audio renderers.
    /// A playlist that cannot be loaded or parsed is reported as a renderer error.
    /// </summary>
    public class HlsRendererBuilder : Java.Lang.Object, HlsPlayer.IRendererBuilder, ManifestFetcher.IManifestCallback
    {
        /// <summary>
        /// The sample source buffer is 160 segments of 64 KiB, 10 MiB, as for DefaultRendererBuilder.
        /// </summary>
        private static int BUFFER_SEGMENT_SIZE = 64 * 1024;
        private static int BUFFER_SEGMENT_COUNT = 160;

        public string Url;
        private string UserAgent;
        private AudioCapabilities AudioCapabilities;
        private HlsPlayer Player;
        private HlsPlayer.IRendererBuilderCallback Callback;

        public HlsRendererBuilder(string userAgent, string url, AudioCapabilities audioCapabilities)
        {
            UserAgent = userAgent;
            Url = url;
            AudioCapabilities = audioCapabilities;
        }

        /// <summary>
        /// Starts loading the playlist; the renderers reach the callback once it is loaded, on the
        /// thread that called this.
        /// </summary>
        public void BuildRenderers(HlsPlayer player, HlsPlayer.IRendererBuilderCallback callback)
        {
            Player = player;
            Callback = callback;
            var playlistFetcher = new ManifestFetcher(Url, new DefaultUriDataSource(Xamarin.Forms.Forms.Context, null, UserAgent), new HlsPlaylistParser());
            playlistFetcher.SingleLoad(player.MainHandler.Looper, this);
        }

        public void OnSingleManifestError(Java.IO.IOException e)
        {
            Callback.OnRenderersError(e);
        }

        /// <summary>
        /// Video and audio take their renderer slots; HlsPlayer has no slots for text or metadata.
        /// </summary>
        public void OnSingleManifest(Java.Lang.Object manifest)
        {
            var mainHandler = Player.MainHandler;
            DefaultBandwidthMeter bandwidthMeter = new DefaultBandwidthMeter(mainHandler, null);
            IDataSource dataSource = new DefaultUriDataSource(Xamarin.Forms.Forms.Context, bandwidthMeter, UserAgent);
            HlsChunkSource chunkSource = new HlsChunkSource(dataSource, Url, (HlsPlaylist)manifest, bandwidthMeter, null, HlsChunkSource.AdaptiveModeSplice, AudioCapabilities);
            HlsSampleSource sampleSource = new HlsSampleSource(chunkSource, BUFFER_SEGMENT_COUNT * BUFFER_SEGMENT_SIZE, mainHandler, Player, HlsPlayer.TYPE_VIDEO);

            MediaCodecVideoTrackRenderer videoRenderer = new MediaCodecVideoTrackRenderer(sampleSource, null, true, (int)VideoScalingMode.ScaleToFit, 5000L, null, mainHandler, Player, 50);
            MediaCodecAudioTrackRenderer audioRenderer = new MediaCodecAudioTrackRenderer(sampleSource, null, true, mainHandler, (MediaCodecAudioTrackRenderer.IEventListener)Player);

            TrackRenderer[] renderers = new TrackRenderer[HlsPlayer.RENDERER_COUNT];
            renderers[HlsPlayer.TYPE_VIDEO] = videoRenderer;
            renderers[HlsPlayer.TYPE_AUDIO] = audioRenderer;
            Callback.OnRenderers(null, null, renderers);
        }
    }
}
