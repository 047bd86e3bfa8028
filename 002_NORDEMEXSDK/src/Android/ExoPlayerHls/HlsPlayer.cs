/*
 * Wraps an ExoPlayer instance for HLS playback and fans its callbacks out to listeners. A caller
 * sets a renderer builder with LoadPlaylist. Prepare then asks the builder to create the track
 * renderers through a cancellable callback, and OnRenderers stores the video and audio renderers,
 * marks the build as done, sends the current surface and prepares the player. A building-state
 * field (idle, building, built) gates every message to the renderers and is folded into the
 * reported playback state, and MaybeReportPlayerState tells the IListener list only about changes.
 * Decoder, load, audio and DRM events are forwarded to the optional error and info listeners.
 * Recycle resets the object for another Prepare, while Release tears it down for good.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Views;
using Java.Util;
using Xamarin.Exoplayer;
using Xamarin.Exoplayer.Audio;
using Xamarin.Exoplayer.Chunk;
using Xamarin.Exoplayer.Drm;
using Xamarin.Exoplayer.Hls;
using Xamarin.Exoplayer.Metadata;
using Xamarin.Exoplayer.Metadata.Id3;
using Xamarin.Exoplayer.Text;
using Xamarin.Exoplayer.Util;
using Android.Runtime;

namespace NORDEMEX.SDK.Android.ExoPlayerHls
{
    /// <summary>
    /// A wrapper around <see cref="Xamarin.Exoplayer.IExoPlayer"/> that provides a higher level
    /// interface. It is prepared with an <see cref="IRendererBuilder"/>.
    /// </summary>
    public class HlsPlayer : Java.Lang.Object, IExoPlayerListener, ChunkSampleSource.IEventListener,
        AudioCapabilitiesReceiver.IListener, MediaCodecVideoTrackRenderer.IEventListener,
        MediaCodecAudioTrackRenderer.IEventListener, ITextRenderer,
        StreamingDrmSessionManager.IEventListener, HlsSampleSource.IEventListener,
        IBaseChunkSampleSourceEventListener, MediaCodecTrackRenderer.IEventListener
    {
        /// <summary>
        /// Created and registered in the constructor and unregistered only in Release.
        /// </summary>
        AudioCapabilitiesReceiver AudioCapabilitiesReceiver;
        /// <summary>
        /// Holds the latest capabilities reported by the receiver; this class only stores the
        /// value.
        /// </summary>
        public AudioCapabilities AudioCapabilities;

        /// <summary>
        /// Playback state codes reported to listeners. PlaybackState compares the player's own
        /// state with STATE_IDLE, so these are read as the same codes the player uses.
        /// </summary>
        public static int STATE_IDLE = 1;
        public static int STATE_PREPARING = 2;
        public static int STATE_BUFFERING = 3;
        public static int STATE_READY = 4;
        public static int STATE_ENDED = 5;

        /// <summary>
        /// With no initializers these are 0, so TYPE_VIDEO is renderer index 0, next to TYPE_AUDIO
        /// at index 1.
        /// </summary>
        public static int PRIMARY_TRACK;
        public static int TYPE_VIDEO;

        public IRendererBuilder RendererBuilder;

        public IExoPlayer Player;

        public global::Android.OS.Handler MainHandler;

        /// <summary>
        /// Walked with foreach in several callbacks, so a listener must not add or remove entries
        /// from inside a callback, or the List enumeration throws.
        /// </summary>
        public List<IListener> Listeners;

        /// <summary>
        /// Everything the player needs except the renderer builder is created here; a builder must
        /// be supplied through LoadPlaylist before Prepare is called.
        /// </summary>
        public HlsPlayer()
        {
         

            // Uses the Xamarin.Forms global context, so Forms must be initialized before an
            // HlsPlayer is created.
            AudioCapabilitiesReceiver = new AudioCapabilitiesReceiver(Xamarin.Forms.Forms.Context, this);
            AudioCapabilitiesReceiver.Register();

            // The player is created for RENDERER_COUNT (2) renderers, matching the video and audio
            // slots filled in OnRenderers.
            Player = ExoPlayerFactory.NewInstance(RENDERER_COUNT);
            Player.AddListener(this);
            PlayerControl = new PlayerControl(Player);

            // A Handler created without a looper argument binds to the looper of the constructing
            // thread.
            MainHandler = new global::Android.OS.Handler();
            Listeners = new List<IListener>();
            LastReportedPlaybackState = STATE_IDLE;
            RendererBuildingState = RENDERER_BUILDING_STATE_IDLE;
            // Indexed by track type. With RENDERER_COUNT 2 and TYPE_TEXT 2, this gives Math.Max(2,
            // 3) = 3 slots. Each slot starts at 0, so the first track of each type counts as
            // selected and text is not disabled.
            SelectedTracks = new int[Math.Max(RENDERER_COUNT, TYPE_TEXT + 1)];
        }

        #region AudioCapabilitiesReceiver.Listener

        /// <summary>
        /// Before the first report the field is null, and Java equals against null returns false,
        /// so the first report is always stored.
        /// </summary>
        public void OnAudioCapabilitiesChanged(AudioCapabilities audioCapabilities)
        {
            bool audioCapabilitiesChanged = !audioCapabilities.Equals(AudioCapabilities);
            if (Player == null || audioCapabilitiesChanged)
            {
                AudioCapabilities = audioCapabilities;
            }
        }

        #endregion
        #region MediaCodecAudioTrackRenderer.EventListener

        public void OnAudioTrackWriteError(Xamarin.Exoplayer.Audio.AudioTrack.WriteException error)
        {
            if (InternalErrorListener != null)
            {
                InternalErrorListener.OnAudioTrackWriteError(error);
            }
        }

        #endregion
        #region StreamingDrmSessionManager.EventListener

        public void OnDrmSessionManagerError(Java.Lang.Exception p0)
        {
            if (InternalErrorListener != null)
            {
                InternalErrorListener.OnDrmSessionManagerError(p0);
            }
        }

        #endregion
        #region ITextRenderer

        public void OnCues(IList<Cue> cues)
        {
        }

        public void OnText(string text)
        {
            ProcessText(text);
        }

        #endregion
        #region Id3 metadata

        /// <summary>
        /// Each call returns a new adapter bound to this player.
        /// </summary>
        public MetadataTrackRenderer.IMetadataRenderer GetId3MetadataRenderer()
        {
            return new CustomMetadataId3Renderer(this);
        }
        public class CustomMetadataId3Renderer : Java.Lang.Object, MetadataTrackRenderer.IMetadataRenderer
        {
            HlsPlayer Player { get; set; }
            public CustomMetadataId3Renderer(HlsPlayer _player)
            {
                this.Player = _player;
            }
            /// <summary>
            /// Reads Id3MetadataListener at the moment metadata arrives, so a listener assigned
            /// after the adapter was created still receives it.
            /// </summary>
            public void OnMetadata(Java.Lang.Object p0)
            {
                if (Player.Id3MetadataListener != null)
                {
                    Player.Id3MetadataListener.OnId3Metadata(p0);
                }
            }
        }

        #endregion

        #region MediaCodecAudioTrackRenderer.EventListener

        public void OnAudioTrackInitializationError(Xamarin.Exoplayer.Audio.AudioTrack.InitializationException error)
        {
            if (InternalErrorListener != null)
            {
                InternalErrorListener.OnAudioTrackInitializationError(error);
            }
        }

        #endregion

        /// <summary>
        /// Only stores the builder; nothing is built until Prepare. Recycle and Release pass null,
        /// which leaves Prepare with no builder until this is called again.
        /// </summary>
        public void LoadPlaylist(IRendererBuilder rendererBuilder)
        {
            RendererBuilder = rendererBuilder;
        }

        #region MediaCodecVideoTrackRenderer.EventListener

        public void OnDrawnToSurface(global::Android.Views.Surface surface)
        {
        }

        public void OnDroppedFrames(int count, long elapsed)
        {
            if (InfoListener != null)
            {
                InfoListener.OnDroppedFrames(count, elapsed);
            }
        }

        /// <summary>
        /// Broadcast to every IListener, unlike the info and error events, which go to a single
        /// optional listener.
        /// </summary>
        public void OnVideoSizeChanged(int width, int height, float pixelWidthHeightRatio)
        {
            foreach (IListener listener in Listeners)
            {
                listener.OnVideoSizeChanged(width, height, pixelWidthHeightRatio);
            }
        }

        public void OnCryptoError(MediaCodec.CryptoException e)
        {
            if (InternalErrorListener != null)
            {
                InternalErrorListener.OnCryptoError(e);
            }
        }

        public void OnDecoderInitializationError(MediaCodecTrackRenderer.DecoderInitializationException e)
        {
            if (InternalErrorListener != null)
            {
                InternalErrorListener.OnDecoderInitializationError(e);
            }
        }

        public void OnDecoderInitialized(string decoderName, long initializedTimestampMs, long initializationDurationMs)
        {
            if (InfoListener != null)
            {
                InfoListener.OnDecoderInitialized(decoderName, initializedTimestampMs, initializationDurationMs);
            }
        }

        #endregion
        #region IHlsSourceEventListener

        public void OnBandwidthSample(int elapsedMs, long bytes, long bitrateEstimate)
        {
            if (InfoListener != null)
            {
                InfoListener.OnBandwidthSample(elapsedMs, bytes, bitrateEstimate);
            }
        }

        public void OnConsumptionError(int sourceId, Java.IO.IOException e)
        {
            if (InternalErrorListener != null)
            {
                InternalErrorListener.OnConsumptionError(sourceId, e);
            }
        }

        public void OnDownstreamDiscarded(int sourceId, int mediaStartTimeMs, int mediaEndTimeMs, long totalBytes)
        {
        }

        public void OnDownstreamFormatChanged(int sourceId, Format format, int trigger, int mediaTimeMs)
        {
            if (InfoListener == null)
            {
                return;
            }
            // sourceId is matched against the renderer indexes: 0 reports a video format, 1 an
            // audio format, and any other id is ignored.
            if (sourceId == TYPE_VIDEO)
            {
                InfoListener.OnVideoFormatEnabled(format, trigger, mediaTimeMs);
            }
            else if (sourceId == TYPE_AUDIO)
            {
                InfoListener.OnAudioFormatEnabled(format, trigger, mediaTimeMs);
            }
        }

        public void OnLoadCanceled(int sourceId, long bytesLoaded)
        {
        }

        public void OnLoadCompleted(int sourceId, long bytesLoaded, int type, int trigger, Format format,
            int mediaStartTimeMs, int mediaEndTimeMs, long elapsedRealtimeMs, long loadDurationMs)
        {
            if (InfoListener != null)
            {
                InfoListener.OnLoadCompleted(sourceId, bytesLoaded, type, trigger, format, mediaStartTimeMs,
                    mediaEndTimeMs, elapsedRealtimeMs, loadDurationMs);
            }
        }

        public void OnLoadStarted(int sourceId, long length, int type, int trigger, Format format, int mediaStartTimeMs,
            int mediaEndTimeMs)
        {
            if (InfoListener != null)
            {
                InfoListener.OnLoadStarted(sourceId, length, type, trigger, format, mediaStartTimeMs, mediaEndTimeMs);
            }
        }

        public void OnUpstreamDiscarded(int sourceId, int mediaStartTimeMs, int mediaEndTimeMs)
        {
        }

        public void OnUpstreamError(int sourceId, Java.IO.IOException e)
        {
            if (InternalErrorListener != null)
            {
                InternalErrorListener.OnUpstreamError(sourceId, e);
            }
        }


        #endregion

        #region IExoPlayer.Listener

        public void OnPlayWhenReadyCommitted()
        {
        }

        /// <summary>
        /// Resets the build state to idle, so PlaybackState then reports the player's own state and
        /// no surface or track messages are sent until the next Prepare.
        /// </summary>
        public void OnPlayerError(ExoPlaybackException error)
        {
            RendererBuildingState = RENDERER_BUILDING_STATE_IDLE;
            foreach (IListener listener in Listeners)
            {
                listener.OnError(error);
            }
        }

        /// <summary>
        /// Load errors reach the error listener as consumption errors.
        /// </summary>
        public void OnLoadError(int sourceId, Java.IO.IOException e)
        {

            if (InternalErrorListener != null)
            {
                InternalErrorListener.OnConsumptionError(sourceId, e);
            }
        }

        /// <summary>
        /// The arguments are not used. The state is re-read through PlaybackState so the building
        /// phase is folded in, and an unchanged state is not reported twice.
        /// </summary>
        public void OnPlayerStateChanged(bool playWhenReady, int state)
        {

            MaybeReportPlayerState();
        }
        #endregion

        #region Public Accessors

        public PlayerControl PlayerControl { get; set; }

        private global::Android.Views.Surface surface;

        public global::Android.Views.Surface Surface
        {
            get { return surface; }
            set
            {
                surface = value;
                // Clearing the surface (null) is sent as a blocking message, which waits until the
                // playback thread has applied it, so the video renderer has let go of the old
                // surface when the setter returns. A new surface is sent without waiting. Before
                // the build is done nothing is sent, and OnRenderers pushes the stored surface
                // later.
                PushSurfaceAndVideoTrack((surface == null) ? true : false);
            }
        }


        public ITextListener TextListener
        {
            get;
            set;
        }

        public IId3MetadataListener Id3MetadataListener
        {
            get;
            set;
        }

        public IInternalErrorListener InternalErrorListener
        {
            get;
            set;
        }

        #endregion
        /// <summary>
        /// Once renderers are built, returns only after the video renderer has been told
        /// synchronously that it has no surface.
        /// </summary>
        public void BlockingClearSurface()
        {
            Surface = null;
            PushSurfaceAndVideoTrack(true);
        }

        /// <summary>
        /// Null until the first successful build. Afterwards it returns the names for the renderer
        /// at index type, and those names can be null placeholders when the builder gave none.
        /// </summary>
        public string[] GetTracks(int type)
        {
            return TrackNames == null ? null : TrackNames[type];
        }

        public int GetSelectedTrackIndex(int type)
        {
            return SelectedTracks[type];
        }

        /// <summary>
        /// Selecting the already selected index does nothing. A video change re-sends the surface,
        /// and any other type goes through PushTrackSelection. Disabling text (DISABLED_TRACK, -1)
        /// also clears any shown text by sending null to TextListener.
        /// </summary>
        public void SelectTrack(int type, int index)
        {
            if (SelectedTracks[type] == index)
            {
                return;
            }
            SelectedTracks[type] = index;
            if (type == TYPE_VIDEO)
            {
                PushSurfaceAndVideoTrack(false);
            }
            else
            {
                PushTrackSelection(type, true);
                if (type == TYPE_TEXT && index == DISABLED_TRACK && TextListener != null)
                {
                    TextListener.OnText(null);
                }
            }
        }

        /// <summary>
        /// Requires RendererBuilder from LoadPlaylist. A previous build is stopped and any pending
        /// builder callback is cancelled, so a late result from the old build is dropped by its
        /// callback instead of reaching OnRenderers. Listeners see the preparing state before the
        /// builder is asked to build.
        /// </summary>
        public void Prepare()
        {
            if (RendererBuildingState == RENDERER_BUILDING_STATE_BUILT)
            {
                Player.Stop();
            }
            if (BuilderCallback != null)
            {
                BuilderCallback.Cancel();
            }
            RendererBuildingState = RENDERER_BUILDING_STATE_BUILDING;
            MaybeReportPlayerState();
            BuilderCallback = new InternalRendererBuilderCallback(this);
            RendererBuilder.BuildRenderers(this, BuilderCallback);
        }

        /// <summary>
        /// renderers is used as given and must hold at least RENDERER_COUNT entries; trackNames and
        /// multiTrackSources may be null and are replaced by empty arrays of that length.
        /// </summary>
        public void OnRenderers(String[][] trackNames, MultiTrackChunkSource[] multiTrackSources, TrackRenderer[] renderers)
        {
            BuilderCallback = null;
            // Normalize the results.
            if (trackNames == null)
            {
                trackNames = new string[RENDERER_COUNT][];
            }
            if (multiTrackSources == null)
            {
                multiTrackSources = new MultiTrackChunkSource[RENDERER_COUNT];
            }
            // A missing renderer becomes a DummyTrackRenderer, so the player always gets
            // RENDERER_COUNT non-null renderers. For a real renderer with no names, placeholders
            // are sized from its multi-track source: a source with TrackCount 3 gives three null
            // names, and no source gives one.
            for (int i = 0; i < RENDERER_COUNT; i++)
            {
                if (renderers[i] == null)
                {
                    // Convert a null renderer to a dummy renderer.
                    renderers[i] = new DummyTrackRenderer();
                }
                else if (trackNames[i] == null)
                {
                    // We have a renderer so we must have at least one track, but the names are unknown.
                    // Initialize the correct number of null track names.
                    int trackCount = multiTrackSources[i] == null ? 1 : multiTrackSources[i].TrackCount;
                    trackNames[i] = new string[trackCount];
                }
            }
            // Complete preparation.
            VideoRenderer = renderers[TYPE_VIDEO];
            AudioRenderer = renderers[TYPE_AUDIO];
            TrackNames = trackNames;
            MultiTrackSources = multiTrackSources;
            // The state must be BUILT before the pushes below, because PushSurfaceAndVideoTrack
            // and PushTrackSelection return without effect in any other state. This is how a
            // surface set before the build reaches the video renderer.
            RendererBuildingState = RENDERER_BUILDING_STATE_BUILT;
            PushSurfaceAndVideoTrack(false);
            PushTrackSelection(TYPE_AUDIO, true);
            PushTrackSelection(TYPE_TEXT, true);
            Player.Prepare(renderers);
        }

        /// <summary>
        /// Clears the spent callback and reports the failure to the error listener and to every
        /// IListener. It then returns to idle and reports the resulting state.
        /// </summary>
        public void OnRenderersError(System.Exception e)
        {
            BuilderCallback = null;
            if (InternalErrorListener != null)
            {
                InternalErrorListener.OnRendererInitializationError(e);
            }
            foreach (IListener listener in Listeners)
            {
                listener.OnError(e);
            }
            RendererBuildingState = RENDERER_BUILDING_STATE_IDLE;
            MaybeReportPlayerState();
        }

        public void SetPlayWhenReady(bool playWhenReady)
        {
            Player.PlayWhenReady = playWhenReady;
        }

        public void SeekTo(long positionMs)
        {
            Player.SeekTo(positionMs);
        }

        /// <summary>
        /// Order matters: Surface is cleared while the state may still be BUILT, so the blocking
        /// clear reaches the video renderer, and only then is the state set to idle and the player
        /// released. With the receiver unregistered and the player released, this object cannot be
        /// prepared again.
        /// </summary>
        public void Release()
        {
            if (RendererBuildingState == RENDERER_BUILDING_STATE_BUILT)
            {
                Player.Stop();
            }
            AudioCapabilitiesReceiver.Unregister();
            if (BuilderCallback != null)
            {
                BuilderCallback.Cancel();
                BuilderCallback = null;
            }
            LoadPlaylist(null);
            Surface = null;
            RendererBuildingState = RENDERER_BUILDING_STATE_IDLE;
            Player.Release();
        }

        /// <summary>
        /// Resets to idle like Release but keeps the player and the audio receiver, so a
        /// LoadPlaylist followed by Prepare can reuse this instance.
        /// </summary>
        public void Recycle()
        {
            if (RendererBuildingState == RENDERER_BUILDING_STATE_BUILT)
            {
                Player.Stop();
            }
            LoadPlaylist(null);
            if (BuilderCallback != null)
            {
                BuilderCallback.Cancel();
                BuilderCallback = null;
            }
            Surface = null;
            RendererBuildingState = RENDERER_BUILDING_STATE_IDLE;
        }

        /// <summary>
        /// Building maps to STATE_PREPARING, and once the build is done a player still idle also
        /// maps to STATE_PREPARING. Otherwise the player's own state is returned, so a player idle
        /// before any build reports STATE_IDLE.
        /// </summary>
        public int PlaybackState
        {
            get
            {
                if (RendererBuildingState == RENDERER_BUILDING_STATE_BUILDING)
                {
                    return STATE_PREPARING;
                }
                int playerState = Player.PlaybackState;
                if (RendererBuildingState == RENDERER_BUILDING_STATE_BUILT && playerState == STATE_IDLE)
                {
                    return STATE_PREPARING;
                }
                return playerState;
            }
        }

        public long CurrentPosition
        {
            get { return Player.CurrentPosition; }
        }

        public long Duration
        {
            get { return Player.Duration; }
        }

        public int BufferedPercentage
        {
            get { return Player.BufferedPercentage; }
        }

        public bool GetPlayWhenReady
        {
            get { return Player.PlayWhenReady; }
        }

        public Looper PlaybackLooper
        {
            get { return Player.PlaybackLooper; }
        }
        /// <summary>
        /// Notifies listeners only when playWhenReady or the combined state differs from the last
        /// report. For example, Prepare with playWhenReady false moves from (false, 1) to (false,
        /// 2) and fires once, and a second identical call fires nothing. The initial (false,
        /// STATE_IDLE) matches the starting values and is never reported.
        /// </summary>
        void MaybeReportPlayerState()
        {
            bool playWhenReady = Player.PlayWhenReady;
            int playbackState = PlaybackState;
            if (LastReportedPlayWhenReady != playWhenReady || LastReportedPlaybackState != playbackState)
            {
                foreach (IListener listener in Listeners)
                {
                    listener.OnStateChanged(playWhenReady, playbackState);
                }
                LastReportedPlayWhenReady = playWhenReady;
                LastReportedPlaybackState = playbackState;
            }
        }

        /// <summary>
        /// Does nothing before the build is done. blockForSurfacePush picks BlockingSendMessage,
        /// which waits for the playback thread, over SendMessage, which queues the surface and
        /// returns. The video track is then offered only when a valid surface is present.
        /// </summary>
        void PushSurfaceAndVideoTrack(bool blockForSurfacePush)
        {
            if (RendererBuildingState != RENDERER_BUILDING_STATE_BUILT)
            {
                return;
            }
            if (blockForSurfacePush)
            {
                Player.BlockingSendMessage(
                    VideoRenderer, MediaCodecVideoTrackRenderer.MsgSetSurface, Surface);
            }
            else
            {
                Player.SendMessage(
                    VideoRenderer, MediaCodecVideoTrackRenderer.MsgSetSurface, Surface);
            }
            PushTrackSelection(TYPE_VIDEO, Surface != null && Surface.IsValid);
        }
        /// <summary>
        /// Sent without waiting to the audio renderer stored by the most recent OnRenderers; before
        /// any build AudioRenderer is still null.
        /// </summary>
        public void UpdateAudioVolume(float newvolume)
        {
            Player.SendMessage(AudioRenderer, MediaCodecAudioTrackRenderer.MsgSetVolume, newvolume);
        }

        void PushTrackSelection(int type, bool allowRendererEnable)
        {
            if (RendererBuildingState != RENDERER_BUILDING_STATE_BUILT)
            {
                return;
            }
        }

        /// <summary>
        /// Text is dropped when nobody listens or the text track is set to DISABLED_TRACK.
        /// </summary>
        void ProcessText(string text)
        {
            if (TextListener == null || SelectedTracks[TYPE_TEXT] == DISABLED_TRACK)
            {
                return;
            }
            TextListener.OnText(text);
        }

        #region Interfaces
        /// <summary>
        /// The builder creates the renderers and answers through the given callback with either
        /// OnRenderers or OnRenderersError.
        /// </summary>
        public interface IRendererBuilder
        {
            void BuildRenderers(HlsPlayer player, HlsPlayer.IRendererBuilderCallback callback);
        }
        public interface IRendererBuilderCallback
        {
            void OnRenderers(String[][] trackNames, MultiTrackChunkSource[] multiTrackSources, TrackRenderer[] renderers);
            void OnRenderersError(System.Exception e);
        }
        public interface IInternalErrorListener
        {
            void OnRendererInitializationError(System.Exception e);
            void OnAudioTrackInitializationError(Xamarin.Exoplayer.Audio.AudioTrack.InitializationException e);
            void OnAudioTrackWriteError(Xamarin.Exoplayer.Audio.AudioTrack.WriteException e);
            void OnDecoderInitializationError(MediaCodecTrackRenderer.DecoderInitializationException e);
            void OnCryptoError(MediaCodec.CryptoException e);
            void OnUpstreamError(int sourceId, Java.IO.IOException e);
            void OnConsumptionError(int sourceId, Java.IO.IOException e);
            void OnDrmSessionManagerError(Java.Lang.Exception e);
        }
        public interface IManifestCallback<T>
        {
            void OnManifest(String contentId, T manifest);
            void OnManifestError(String contentId, Java.IO.IOException e);
        }
        public interface IId3MetadataListener
        {
            void OnId3Metadata(Java.Lang.Object metadata);
        }
        public interface IListener
        {
            void OnStateChanged(bool playWhenReady, int playbackState);
            void OnError(System.Exception e);
            void OnVideoSizeChanged(int width, int height, float pixelWidthHeightRatio);
        }
        public interface ITextListener
        {
            void OnText(string text);
        }
        public interface IInfoListener
        {
            void OnVideoFormatEnabled(Format format, int trigger, int mediaTimeMs);
            void OnAudioFormatEnabled(Format format, int trigger, int mediaTimeMs);
            void OnDroppedFrames(int count, long elapsed);
            void OnBandwidthSample(int elapsedMs, long bytes, long bitrateEstimate);
            void OnLoadStarted(int sourceId, long length, int type, int trigger, Format format, int mediaStartTimeMs, int mediaEndTimeMs);
            void OnLoadCompleted(int sourceId, long bytesLoaded, int type, int trigger, Format format, int mediaStartTimeMs, int mediaEndTimeMs, long elapsedRealtimeMs, long loadDurationMs);
            void OnDecoderInitialized(string decoderName, long elapsedRealtimeMs, long initializationDurationMs);
        }

        #endregion
        public IInfoListener InfoListener;

        /// <summary>
        /// Marks a type whose track is turned off in SelectedTracks.
        /// </summary>
        public static int DISABLED_TRACK = -1;

        /// <summary>
        /// Two renderer slots: 0 for video and 1 for audio.
        /// </summary>
        public static int RENDERER_COUNT = 2;
        public static int TYPE_AUDIO = 1;
        public static int TYPE_TEXT = 2;
        public static int TYPE_TIMED_METADATA = 3;
        public static int TYPE_DEBUG = 4;

        /// <summary>
        /// Build phases: idle before Prepare or after an error or reset, building while the builder
        /// runs, built after OnRenderers.
        /// </summary>
        static int RENDERER_BUILDING_STATE_IDLE = 1;
        static int RENDERER_BUILDING_STATE_BUILDING = 2;
        static int RENDERER_BUILDING_STATE_BUILT = 3;

        int RendererBuildingState;
        int LastReportedPlaybackState;
        bool LastReportedPlayWhenReady;

        /// <summary>
        /// The callback of the build in progress; null when no build is pending.
        /// </summary>
        InternalRendererBuilderCallback BuilderCallback;
        TrackRenderer VideoRenderer;
        TrackRenderer AudioRenderer;
        MultiTrackChunkSource[] MultiTrackSources;
        string[][] TrackNames;
        int[] SelectedTracks;
    }
    /// <summary>
    /// One instance is made per Prepare call. After Cancel, results from its builder are dropped,
    /// so only the latest build can reach the player.
    /// </summary>
    public class InternalRendererBuilderCallback : HlsPlayer.IRendererBuilderCallback
    {
        private bool canceled;
        public InternalRendererBuilderCallback(HlsPlayer _demoPlayer)
        {
            this.Player = _demoPlayer;
        }
        HlsPlayer Player { get; set; }
        public void OnRenderers(string[][] trackNames, MultiTrackChunkSource[] multiTrackSources, Xamarin.Exoplayer.TrackRenderer[] renderers)
        {
            if (!canceled)
            {
                Player.OnRenderers(trackNames, multiTrackSources, renderers);
            }
        }

        public void OnRenderersError(System.Exception e)
        {
            if (!canceled)
            {
                Player.OnRenderersError(e);
            }
        }

        /// <summary>
        /// Cancellation is one-way; nothing sets the flag back.
        /// </summary>
        public void Cancel()
        {
            canceled = true;
        }

    }
}
