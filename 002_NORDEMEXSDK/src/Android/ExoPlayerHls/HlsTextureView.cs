/*
 * Shows HLS or MP4 playback from an HlsPlayer on a TextureView, with a thumbnail and a centred
 * progress spinner layered in the same ViewGroup. Public calls, surface callbacks and player
 * callbacks all turn into commands passed through FireAndTrack to a passive state machine, whose
 * Execute actions attach a player, load and prepare the bound PlaylistItem, then play or stay
 * paused depending on which intent was last recorded. Players come from a static cache of at most
 * kCacheSize entries shared by all instances; when it is full, the least recently used view is
 * forced to recycle so its player can be reused. While playing, a Handler polls the position every
 * 20 ms and pushes it into the Forms HyperMediaPlayer. A guid and a TaskCompletionSource let an
 * in-flight asynchronous attach notice that it was cancelled, failed or superseded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.SDK.Mobile.Shared;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using NORDEMEX.SDK.Mobile.Shared.Helpers.StateMachine;
using Xamarin.Exoplayer;
using Xamarin.Forms;
using ProgressBar = Android.Widget.ProgressBar;

namespace NORDEMEX.SDK.Android.ExoPlayerHls
{
    /// <summary>
    /// Listens to its own TextureView for surface lifetime and to the attached HlsPlayer for
    /// playback state, errors and size changes.
    /// </summary>
    public class HlsTextureView : ViewGroup, TextureView.ISurfaceTextureListener, HlsPlayer.IListener
    {
		
        #region StateMachine
        /// <summary>
        /// The "Then" names carry the pending intent: once the player and content are attached, the
        /// machine either starts playback or stays paused. Play or Pause arriving mid-attach only
        /// swaps between the Play and Pause variants, without running an action.
        /// </summary>
        private enum PlayerState
		{
			Initializing,
			AttachingPlayerThenAttachContentThenPlay,
			AttachingPlayerThenAttachContentThenPause,
			AttachingContentThenPlay, 
			AttachingContentThenPause,
			ReadyToPlay,
			Playing, 
			NoPlayer,
		}

		/// <summary>
		/// AttachPlayerSuccess and AttachContentSuccess are fired by the attach actions themselves
		/// when a step finishes; the other commands come from public methods, surface callbacks and
		/// other views' cache recycling.
		/// </summary>
		private enum PlayerCommand
		{
			Play,
			Pause, 
			RemovePlayer,
			RecyclePlayer,
			AttachPlayerSuccess,
			AttachContent,
			AttachContentSuccess,

		}
        /// <summary>
        /// When true, most steps write a trace line tagged with _debugId to the console.
        /// </summary>
        private static readonly bool debugOutput  = false;
		#endregion

        /// <summary>
        /// Starts in Initializing, and all of its transitions are declared in the constructor.
        /// </summary>
        private PassiveStateMachine<PlayerState, PlayerCommand> StateMachine;
        /// <summary>
        /// Upper bound on cached HlsPlayer instances across all views; reaching it makes
        /// GetHlsPlayer recycle the front entry instead of creating a new player.
        /// </summary>
        const int kCacheSize = 3;

        /// <summary>
        /// Null while no player is attached; set by StateAttachPlayer and cleared by DettachPlayer
        /// and RecyclePlayer.
        /// </summary>
        public HlsPlayer player;

        /// <summary>
        /// Millisecond position that the next StatePlay seeks to, unless a restart is requested;
        /// written by StatePause, Stop, SeekTo and StateAttachContent.
        /// </summary>
        private long PlayPosition = 0;

        /// <summary>
        /// The handler and the polling runnable are created before anything that can fire a
        /// command, because StatePlay and StatePause use them. Wiring the transitions comes before
        /// the final SetVideoPlayer, since that call fires AttachContent.
        /// </summary>
        public HlsTextureView (Context context, HyperMediaPlayer _videoPlayer) : base (context) 
        {
			// The parameterless Handler binds to the looper of the constructing thread, so every
			// repost of the position poll runs on that thread.
			mHandler = new Handler();
            mStatusChecker = new Java.Lang.Runnable(PositionChanged);
			FormsPlayer = _videoPlayer;
            InitializeUIComponents ();

			StateMachine = new PassiveStateMachine<PlayerState, PlayerCommand>(PlayerState.Initializing);

			// The first content attach always goes to the Pause variant, so a freshly bound view
			// loads but does not start playing by itself.
			StateMachine.In (PlayerState.Initializing)
				.On(PlayerCommand.AttachContent)
				.GoTo(PlayerState.AttachingPlayerThenAttachContentThenPause)
				.Execute(StateAttachPlayer);

			// Play with no player reattaches a player and content, and plays once the content is
			// ready.
			StateMachine.In (PlayerState.NoPlayer)
				.On (PlayerCommand.Play)
				.GoTo (PlayerState.AttachingPlayerThenAttachContentThenPlay)
				.Execute (StateAttachPlayer);

            StateMachine.In(PlayerState.NoPlayer)
                .On(PlayerCommand.AttachContent)
                .GoTo(PlayerState.AttachingPlayerThenAttachContentThenPause)
                .Execute(StateAttachPlayer);

			// After the player is in place, the machine moves on to loading content and keeps the
			// Play intent.
			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPlay)
				.On (PlayerCommand.AttachPlayerSuccess)
				.GoTo (PlayerState.AttachingContentThenPlay)
				.Execute (StateAttachContent);

			// Pausing during the player attach only switches the pending intent to pause.
			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPlay)
				.On (PlayerCommand.Pause)
				.GoTo (PlayerState.AttachingPlayerThenAttachContentThenPause);

			// A repeated Play during the player attach is a self-transition with no action.
			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPlay)
				.On (PlayerCommand.Play)
				.GoTo (PlayerState.AttachingPlayerThenAttachContentThenPlay);

			// The same step as above, keeping the Pause intent.
			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPause)
				.On (PlayerCommand.AttachPlayerSuccess)
				.GoTo (PlayerState.AttachingContentThenPause)
				.Execute (StateAttachContent);

			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPause)
				.On (PlayerCommand.Pause)
				.GoTo (PlayerState.AttachingPlayerThenAttachContentThenPause);

			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPause)
				.On (PlayerCommand.Play)
				.GoTo (PlayerState.AttachingPlayerThenAttachContentThenPlay);

            
            // Leaving Playing runs StatePause, which stops polling, pauses the player and saves
            // the position for the next Play.
            StateMachine.In (PlayerState.Playing)
				.On (PlayerCommand.Pause)
				.GoTo (PlayerState.ReadyToPlay)
				.Execute (StatePause);

			// Play while already Playing does nothing, so the polling loop is not started twice.
			StateMachine.In (PlayerState.Playing)
				.On (PlayerCommand.Play)
				.GoTo (PlayerState.Playing);

			// Resuming from ReadyToPlay runs StatePlay, which seeks to PlayPosition and sets
			// playWhenReady.
			StateMachine.In (PlayerState.ReadyToPlay)
				.On (PlayerCommand.Play)
				.GoTo (PlayerState.Playing)
				.Execute (StatePlay);

			StateMachine.In (PlayerState.ReadyToPlay)
				.On (PlayerCommand.Pause)
				.GoTo (PlayerState.ReadyToPlay);
		

			// RemovePlayer from any state that may hold a player ends in NoPlayer and fully
			// releases the player through StateRemovePlayer.
			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPause)
				.On (PlayerCommand.RemovePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRemovePlayer);
			
			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPlay)
				.On (PlayerCommand.RemovePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRemovePlayer);

            StateMachine.In(PlayerState.Initializing)
                .On(PlayerCommand.RemovePlayer)
                .GoTo(PlayerState.NoPlayer)
                .Execute(StateRemovePlayer);

			StateMachine.In (PlayerState.Playing)
				.On (PlayerCommand.RemovePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRemovePlayer);
			
			StateMachine.In (PlayerState.ReadyToPlay)
				.On (PlayerCommand.RemovePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRemovePlayer);
			

			// In NoPlayer, RemovePlayer and Pause are self-transitions without actions, so
			// repeated close or pause calls are harmless.
			StateMachine.In (PlayerState.NoPlayer)
				.On (PlayerCommand.RemovePlayer)
				.GoTo (PlayerState.NoPlayer);
			

			StateMachine.In (PlayerState.NoPlayer)
				.On (PlayerCommand.Pause)
				.GoTo (PlayerState.NoPlayer);


			// While content is loading, Play and Pause only swap the intent that
			// AttachContentSuccess will act on.
			StateMachine.In (PlayerState.AttachingContentThenPause)
				.On (PlayerCommand.Play)
				.GoTo (PlayerState.AttachingContentThenPlay);
			

			StateMachine.In (PlayerState.AttachingContentThenPlay)
				.On (PlayerCommand.Pause)
				.GoTo (PlayerState.AttachingContentThenPause);
			

			StateMachine.In (PlayerState.AttachingContentThenPlay)
				.On (PlayerCommand.Play)
				.GoTo (PlayerState.AttachingContentThenPlay);

			StateMachine.In (PlayerState.AttachingContentThenPause)
				.On (PlayerCommand.Pause)
				.GoTo (PlayerState.AttachingContentThenPause);
			

			// AttachContentSuccess is where the intent is applied: the Play variant runs StatePlay
			// and enters Playing, and the Pause variant just settles in ReadyToPlay.
			StateMachine.In (PlayerState.AttachingContentThenPlay)
				.On (PlayerCommand.AttachContentSuccess)
				.GoTo (PlayerState.Playing)
				.Execute (StatePlay);

			StateMachine.In (PlayerState.AttachingContentThenPause)
				.On (PlayerCommand.AttachContentSuccess)
				.GoTo (PlayerState.ReadyToPlay);
			

			// Removing the player while content loads also completes the pending prepare task with
			// false, so the awaiting attach resumes and sees NoPlayer.
			StateMachine.In (PlayerState.AttachingContentThenPlay)
				.On (PlayerCommand.RemovePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRemovePlayer);
			

			StateMachine.In (PlayerState.AttachingContentThenPause)
				.On (PlayerCommand.RemovePlayer)
				.GoTo(PlayerState.NoPlayer)
				.Execute(StateRemovePlayer);


			// A new AttachContent on a view that already has a player reloads content without
			// reattaching, and always lands in the Pause variant, even from Playing.
			StateMachine.In (PlayerState.ReadyToPlay)
				.On (PlayerCommand.AttachContent)
				.GoTo(PlayerState.AttachingContentThenPause)
				.Execute (StateAttachContent);
			
			StateMachine.In (PlayerState.Playing)
				.On (PlayerCommand.AttachContent)
				.GoTo (PlayerState.AttachingContentThenPause)
				.Execute (StateAttachContent);

            StateMachine.In (PlayerState.AttachingContentThenPause)
				.On (PlayerCommand.AttachContent)
				.GoTo (PlayerState.AttachingContentThenPause)
				.Execute (StateAttachContent);

			StateMachine.In (PlayerState.AttachingContentThenPlay)
				.On (PlayerCommand.AttachContent)
				.GoTo (PlayerState.AttachingContentThenPause)
				.Execute (StateAttachContent);

			// AttachContent during the player attach jumps straight to loading content, with no
			// new AttachPlayer step.
			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPause)
				.On (PlayerCommand.AttachContent)
				.GoTo (PlayerState.AttachingContentThenPause)
				.Execute (StateAttachContent);

			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPlay)
				.On (PlayerCommand.AttachContent)
				.GoTo (PlayerState.AttachingContentThenPause)
				.Execute (StateAttachContent);
			
			// RecyclePlayer is fired on this view by another view's GetHlsPlayer when the cache is
			// full; every state that may hold a player hands it back through StateRecyclePlayer
			// and ends in NoPlayer.
			StateMachine.In (PlayerState.AttachingContentThenPlay)
				.On (PlayerCommand.RecyclePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRecyclePlayer);
			
			StateMachine.In (PlayerState.AttachingContentThenPause)
				.On (PlayerCommand.RecyclePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRecyclePlayer);

			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPause)
				.On (PlayerCommand.RecyclePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRecyclePlayer);

			StateMachine.In (PlayerState.AttachingPlayerThenAttachContentThenPlay)
				.On (PlayerCommand.RecyclePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRecyclePlayer);

			StateMachine.In (PlayerState.Initializing)
				.On (PlayerCommand.RecyclePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRecyclePlayer);

			StateMachine.In (PlayerState.Playing)
				.On (PlayerCommand.RecyclePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRecyclePlayer);
			
			StateMachine.In (PlayerState.ReadyToPlay)
				.On (PlayerCommand.RecyclePlayer)
				.GoTo (PlayerState.NoPlayer)
				.Execute (StateRecyclePlayer);
			

			// A view without a player has nothing to recycle.
			StateMachine.In (PlayerState.NoPlayer)
				.On (PlayerCommand.RecyclePlayer)
				.GoTo (PlayerState.NoPlayer);
			

			// Binds the first playlist item when a playlist exists, otherwise the Forms current
			// item; SetVideoPlayer ignores null, so an empty source leaves the view in
			// Initializing.
			if (FormsPlayer.Playlist != null) 
			{
				SetVideoPlayer (FormsPlayer.Playlist.Items.FirstOrDefault ());
			} 
			else 
			{
				SetVideoPlayer (FormsPlayer.CurrentItem);
			}
        }


        #region Layout
        /// <summary>
        /// The texture and thumbnail fill the given rectangle, and the spinner is centred on (r/2,
        /// b/2) using its minimum size: r=1080, b=600 and a 48×48 minimum give left 516, top 276,
        /// right 564, bottom 324.
        /// </summary>
        protected override void OnLayout (bool changed, int l, int t, int r, int b)
        {
            if (debugOutput)
                Console.WriteLine($"{_debugId}: OnLayout ([l: {l}], [t: {t}], [r: {r}], [b: {b}]) ");
            TextureView.Layout (l, t, r, b);
            ThumnailImage.Layout (l, t, r, b);
            Indicator.Layout (
                r / 2 - Indicator.MinimumWidth / 2,
                b / 2 - Indicator.MinimumHeight / 2,
                r / 2 + Indicator.MinimumWidth / 2,
                b / 2 + Indicator.MinimumHeight / 2
            );
        }

        #endregion

        #region IListener
		/// <summary>
		/// Maps ExoPlayer states onto view behaviour: Ended runs the playlist advance, Idle reports
		/// PlayerCompleted, and Ready completes a pending prepare; Buffering and Preparing change
		/// nothing.
		/// </summary>
		public void OnStateChanged (bool playWhenReady, int playbackState)
		{
			if (debugOutput)
				Console.WriteLine ($"{_debugId}: OnStateChange: {DebugStringForPlayerState ()}");
			switch (playbackState) 
			{
			
				case ExoPlayer.StateBuffering:
					break;
				case ExoPlayer.StateEnded:
					PlayerEndedAction ();
					break;
				case ExoPlayer.StateIdle:
					FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerCompleted);
					break;
				case ExoPlayer.StatePreparing:
					break;
				case ExoPlayer.StateReady:
					PlayerReadyAction ();
					break;
				default:
					break;
			}
		}


        #endregion

        #region Video
        /// <summary>
        /// Player errors are logged, fail any attach that is waiting on prepare, and are reported
        /// to Forms.
        /// </summary>
        public void OnError (Exception e)
        {
            Console.WriteLine (e.Message);
            if (tcs != null)
            {
                // The awaiting attach sees a new guid and drops its result: the content did not open.
                concurrentGuid = Guid.NewGuid ().ToString ();
                tcs.TrySetResult (false);
                tcs = null;
            }
            // MediaFailed is reported whether or not an attach was waiting.
            FormsPlayer.SendMediaFailed ();
        }

        #endregion

        #region Player
        public void OnVideoSizeChanged (int width, int height, float pixelWidthHeightRatio)
        {
            if (debugOutput)
                Console.WriteLine ($"{_debugId}: OnVideoSizeChanged([width: {width}], [height: {height}], [pixelWidthHeightRatio: {pixelWidthHeightRatio}])");
        }

        #endregion

        #region ISurfaceTextureListener

        /// <summary>
        /// Wraps the latest SurfaceTexture so it can be handed to the player that is attached at
        /// that moment.
        /// </summary>
        public Surface MainSurface { get; private set; }

        /// <summary>
        /// When no player is attached yet, the surface is only stored; a player assigned before the
        /// callback fires receives it here.
        /// </summary>
        public void OnSurfaceTextureAvailable (SurfaceTexture surface, int width, int height)
        {
            if (debugOutput)
                Console.WriteLine ($"{_debugId}: OnSurfaceTextureAvailable([width: {width}], [height: {height}])");
            MainSurface = new global::Android.Views.Surface (surface);
            if (player != null) 
            {
                player.Surface = MainSurface;
            }
        }

        /// <summary>
        /// Losing the surface while a player is attached removes and releases that player.
        /// Returning true lets Android release the SurfaceTexture itself.
        /// </summary>
        public bool OnSurfaceTextureDestroyed (SurfaceTexture surface)
        {
            if (debugOutput)
                Console.WriteLine ($"{_debugId}: OnSurfaceTextureDestroyed()");
            if (player != null)
            {
                FireAndTrack (PlayerCommand.RemovePlayer);
            }
            return true;
        }

        public void OnSurfaceTextureSizeChanged (SurfaceTexture surface, int width, int height)
        {
            if (debugOutput)
                Console.WriteLine ($"{_debugId}: OnSurfaceTextureSizeChanged([width: {width}], [height: {height}])");
        }

        /// <summary>
        /// No per-frame work is needed.
        /// </summary>
        public void OnSurfaceTextureUpdated (SurfaceTexture surface)
        {
            
        }

        #endregion

        #region UIComponents

        /// <summary>
        /// Replaced with a new instance on every fresh player attach, so any reference to it goes
        /// stale after that.
        /// </summary>
        private TextureView TextureView { get; set; }
        private ProgressBar Indicator { get; set; }

        private ImageView ThumnailImage { get; set; }

        /// <summary>
        /// Clearing CachedContent makes a later SetVideoPlayer with the same item attach again,
        /// instead of being skipped as a duplicate.
        /// </summary>
        public void ClosePlayer ()
        {
            FireAndTrack (PlayerCommand.RemovePlayer);
            CachedContent = null;
            FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerCompleted);
        }
        #endregion


        #region Supporting Methods

        //-------------------- Cache -----------------------------------------------------

        class cachedItem
        {
            /// <summary>
            /// Pairs a player with the view currently using it; the entry's position in the cache
            /// list is its recycle order.
            /// </summary>
            public HlsPlayer Player;
            public HlsTextureView PlayerView;
        }

        /// <summary>
        /// Static and shared by every instance. The front entry is the first to be recycled, and
        /// FlagAsRecentlyUsed moves an entry to the back.
        /// </summary>
        static List<cachedItem> cache = new List<cachedItem> ();

        /// <summary>
        /// Reuses a player when the cache is full, otherwise creates one; in both cases the
        /// caller's view is appended as the newest entry. For example, with cache [A,B,C] and view
        /// D asking, A's player is taken, A recycles and drops its entry, and the cache becomes
        /// [B,C,D].
        /// </summary>
        HlsPlayer GetHlsPlayer (HlsTextureView VideoPlayer)
        {
            HlsPlayer player = null;
            if (cache.Count >= kCacheSize)
            {
                // make sure we're not recycling a playing player
                if (cache [0].PlayerView.StateMachine.CurrentState == PlayerState.Playing)
                {
                    FlagAsRecentlyUsed (cache [0].PlayerView);
                }
                player = cache [0].Player;
                // Runs the other view's StateRecyclePlayer, which pauses and recycles the player,
                // unhooks its listener and removes its cache entry; the count then drops below the
                // limit before the add below.
                cache[0].PlayerView.FireAndTrack (PlayerCommand.RecyclePlayer);
            }
            var cachedItem = new cachedItem{ PlayerView = VideoPlayer };
            if (player != null)
            {
                cachedItem.Player = player;
            }
            else
            {
                // A new player is created whenever the cache is below kCacheSize.
                cachedItem.Player = new HlsPlayer ();
            }
            cache.Add (cachedItem);
            return cachedItem.Player;
        }

        //-------------------- Cache -----------------------------------------------------



        List<HlsPlayer.IRendererBuilder> GetPlayList(Playlist playlist)
        {
            // Builds one renderer builder per item. A local path, or a URL containing ".mp4" or
            // ".mov", gets a DefaultRendererBuilder with an MP4 extractor; a URL containing
            // ".m3u8" gets an HlsRendererBuilder; any other URL is turned into an HLS URL from the
            // server, asset, track and fragment fields.
            var playlistItems = new List<HlsPlayer.IRendererBuilder> ();
            foreach (PlaylistItem item in playlist.Items)
            {
                HlsPlayer.IRendererBuilder rendererBuilder;
				string filePath = item.ServerAddress;
				// A blank ServerAddress throws before any builder is built, so one bad item fails
				// the whole list.
				if (string.IsNullOrWhiteSpace (filePath))
				{
					throw new NotImplementedException ("Server Address is null or WhiteSpace");
				}
				if (filePath.IsLocalPath ())
				{
					rendererBuilder = new DefaultRendererBuilder (HlsUtil.GetUserAgent(Forms.Context), filePath, new Xamarin.Exoplayer.Extractor.Mp4.Mp4Extractor());
				}
                else if (filePath.Contains(".mp4") || filePath.Contains(".mov"))
				{
					rendererBuilder = new DefaultRendererBuilder (HlsUtil.GetUserAgent(Forms.Context), filePath, new Xamarin.Exoplayer.Extractor.Mp4.Mp4Extractor());
				}
				else if (item.ServerAddress.Contains (".m3u8"))
				{
					// AudioCapabilities come from the currently attached player and are null when
					// there is none.
					rendererBuilder = new HlsRendererBuilder (HlsUtil.GetUserAgent(Forms.Context), filePath, player?.AudioCapabilities);	
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(item.ServerAddress) || string.IsNullOrWhiteSpace (item.AssetId))
                    {
                        if (!filePath.IsLocalPath ())
                        {
                            rendererBuilder = new DefaultRendererBuilder (HlsUtil.GetUserAgent (Forms.Context), filePath, new Xamarin.Exoplayer.Extractor.Mp4.Mp4Extractor ());
                        }
                        else 
                        {
                            throw new InvalidDataException ("Invalid ServerAddress or AssetId");
                        }
                    }

                    // -------------------- HLS from url -------------------- 
                    var hostAddress = item.ServerAddress;

					// The composed URL always sits under an "/hls" segment. For example, server
					// "srv", asset "a1", track "t2" and fragments [3,4] give
					// "srv/hls/a1/t2/track.m3u8?fragments=3,4"; without a track it is
					// "srv/hls/a1/asset.m3u8", and with no asset either it is
					// "srv/hls/asset.m3u8".
					var assetPath = item.AssetId;
					// The suffix is appended only when it is missing, so "srv/hls" stays as it is
					// and "srv" becomes "srv/hls".
					if (!hostAddress.EndsWith ("/hls")) 
					{
						hostAddress = $"{hostAddress}/hls";
					}

					var itemTrackId = item.VideoTrackId;
					var theTrackId = string.Empty;
					// A blank or whitespace-only track id counts as no track.
					if (!string.IsNullOrWhiteSpace (itemTrackId)) 
					{
						theTrackId = itemTrackId;
					}

					var itemFragments = item.LimitFragmentIds;
					if (!string.IsNullOrWhiteSpace (theTrackId)) 
					{
						// An empty fragment array is treated the same as null and adds no query
						// string.
						if (itemFragments != null && itemFragments.Length > 0) 
						{
							filePath = $"{hostAddress}/{assetPath}/{theTrackId}/track.m3u8?fragments={ string.Join (",", itemFragments)}";
						} 
						else 
						{
							filePath = $"{hostAddress}/{assetPath}/{theTrackId}/track.m3u8";
						}
					} 
					else if(!string.IsNullOrWhiteSpace(assetPath))
					{						
						filePath = $"{hostAddress}/{assetPath}/asset.m3u8";
					}
					else
					{
						filePath = $"{hostAddress}/asset.m3u8";
					}
						
					rendererBuilder = new HlsRendererBuilder (HlsUtil.GetUserAgent (Forms.Context), filePath, player?.AudioCapabilities);					               
                }

				playlistItems.Add (rendererBuilder);
            }
            return playlistItems;
        }

		/// <summary>
		/// Drops the view's entry, matched by reference, if there is one; the player itself is left
		/// untouched, and a view with no entry changes nothing.
		/// </summary>
		static void RemoveAVPlayerForView(HlsTextureView playerView)
		{
			var item = cache.FirstOrDefault (i => i.PlayerView == playerView);
			if (item== null)
			{
				return;
			}
			cache.Remove (item);
		}

		/// <summary>
		/// Moves the matching entry to the back, making it the last to be recycled. Entries are
		/// matched by view.
		/// </summary>
		static void FlagAsRecentlyUsed(HlsTextureView playerView)
		{
			var item = cache.FirstOrDefault (i => i.PlayerView == playerView);
			if (item== null)
			{
				return;
			}
			cache.Remove (item);
			cache.Add (item);
		}

        /// <summary>
        /// The item this view is bound to, compared by reference in SetVideoPlayer to skip
        /// re-binding the same object.
        /// </summary>
        public PlaylistItem CachedContent { get; private set; }

		/// <summary>
		/// The Forms element that receives this view's state, position, duration and loading
		/// events.
		/// </summary>
		HyperMediaPlayer FormsPlayer { get; set; }

        /// <summary>
        /// Replaces tcs with a new source. If the player is still Preparing or Buffering, the task
        /// stays pending until PlayerReadyAction completes it with true, or OnError,
        /// StateRecyclePlayer or StateRemovePlayer complete it with false. In every other state,
        /// including Ready, it completes with false at once. StateAttachContent awaits it without
        /// reading the value.
        /// </summary>
        public Task<bool> PreparePlayer()
        {
            var currentState = player.PlaybackState;
            tcs = new TaskCompletionSource<bool>();
            if (currentState == ExoPlayer.StatePreparing || currentState == ExoPlayer.StateBuffering)
            {
                return tcs.Task;
            }
            tcs.TrySetResult(false);
            return tcs.Task;
        }

        /// <summary>
        /// The pending prepare, or null when nothing waits; because it is completed through
        /// TrySetResult, a second completion is ignored.
        /// </summary>
        public TaskCompletionSource<bool> tcs;

        /// <summary>
        /// Completes the pending prepare with true once; clearing tcs makes later Ready states,
        /// such as after rebuffering, do nothing here.
        /// </summary>
        void PlayerReadyAction()
        {
			if (tcs != null)
			{
				tcs.TrySetResult (true);
				tcs = null;
			}	
        }

        /// <summary>
        /// Guards IsMovingToNextItem so that overlapping Ended callbacks do not both start a
        /// playlist advance.
        /// </summary>
        object observerLock = new object ();

        bool IsMovingToNextItem { get; set; }

        /// <summary>
        /// On Ended, pauses, marks a restart, and finds the playlist item whose full path matches
        /// the player's current source. If none matches, it just reports PlayerPlayedToEnd.
        /// Otherwise, on the main thread, it either loads the next item or reports the end of the
        /// list and may return to the first item.
        /// </summary>
        void PlayerEndedAction()
        {           
            lock(observerLock)
            {
                if (IsMovingToNextItem)
                {
                    return;
                }

                IsMovingToNextItem = true;

                if (debugOutput)
                    Console.WriteLine ($"{_debugId}: PlayerEndedAction() curState = {player.PlaybackState}");

                // Pause first
                FireAndTrack (PlayerCommand.Pause);

                // From doc: (if you need to restart a video, you must call Prepare() before Play())
                shouldRestartOnPlay = true;

                // The current source is the HLS builder's Url or the default builder's VideoDir,
                // or empty for any other builder; it is compared with each item's GetFullPath.
                var stringmessageSource = player.RendererBuilder is HlsRendererBuilder ? (player.RendererBuilder as HlsRendererBuilder).Url : player.RendererBuilder is DefaultRendererBuilder ? (player.RendererBuilder as DefaultRendererBuilder).VideoDir : string.Empty;

                // A null Playlist yields no element, so a single bound item ends with
                // PlayerPlayedToEnd alone.
                var element = FormsPlayer.Playlist?.Items.Where (i =>
                {
                    var fullPath = i.GetFullPath();
                    return fullPath == stringmessageSource;
                
                }).FirstOrDefault ();

                if (element == null)
                {
                    FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerPlayedToEnd);
                    IsMovingToNextItem = false;
                    return;
                }

                var indexOfElement = FormsPlayer.Playlist.Items.ToList ().IndexOf (element);
                if (indexOfElement > -1)
                {
                    // The advance is queued onto the main thread; the lock and the flag cover only
                    // the matching and the scheduling, not the queued work.
                    Device.BeginInvokeOnMainThread (async () =>
                        {

                            FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerPlayedToEnd);

                            // With 3 items, an ended item at index 1 is followed by index 2, while
                            // an item at index 2 takes the end-of-list branch.
                            if (indexOfElement < FormsPlayer.Playlist.Items.Length - 1)
                            {   
                                // Pause 
                                Pause ();

                                // Then go to beginning
                                PlayPosition = 0;

                                // and play next item
                                FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerPlayedToEndOfVideo);

                                // SetCurrentItem already calls Play for an AutoPlay item, and the
                                // Play that follows is then a self-transition in Playing.
                                var nextElement = FormsPlayer.Playlist.Items[indexOfElement + 1];
                                if(nextElement.AutoPlay)
                                {
                                    await SetCurrentItem (nextElement);
                                    Play();
                                }
                            }
                            else 
                            {
                                // From doc: (if you need to restart a video, you must call Prepare() before Play())
                                shouldRestartOnPlay = true;

                                // Pause 
                                Pause ();

                                // Then go to beginning
                                PlayPosition = 0;

                                // end of the line
                                FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerPlayedToEndOfVideo);

                                FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerPlayedToEndOfList);

                                // A single-item list is not reloaded after it ends; with two or
                                // more items, an AutoPlay first item is loaded again.
                                if (FormsPlayer.Playlist.ItemCount > 1)
                                {
                                    var firstItem = FormsPlayer.Playlist.Items [0];
                                    if(firstItem.AutoPlay)
                                    {
                                        await SetCurrentItem (firstItem);
                                    }
                                }
                            }
                        });
                }
                else
                {
                    FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerPlayedToEnd);
                }

            }
            IsMovingToNextItem = false;
        }

        /// <summary>
        /// Switches content without going through AttachContent: it pauses through the state
        /// machine, loads the new builder straight into the existing player, seeks to 0 and plays
        /// if the item is AutoPlay. With no player or no renderer builder it returns before sending
        /// any loading events.
        /// </summary>
        public async Task SetCurrentItem(PlaylistItem NextItem)
        {
            try
            {
                if (this.player == null)
                {
                    return;
                }

                Pause ();
                // This local holds the renderer builder and hides the player field, which is why
                // the field is reached through this.player below.
                var player = this.player.RendererBuilder;
                if (player == null)
                {
                    return;
                }

                FormsPlayer.SendPlaylistItemLoading ();

                var playerFullPath = NextItem.GetFullPath ();
                var curItemFullPath = player is HlsRendererBuilder ? (player as HlsRendererBuilder).Url : player is DefaultRendererBuilder ? (player as DefaultRendererBuilder).VideoDir : string.Empty;

                // The same source as the one loaded only sends the loading events and optionally
                // plays, without reloading.
                if (playerFullPath == curItemFullPath)
                {
                    FormsPlayer.SendPlaylistItemLoaded ();
                    if (NextItem.AutoPlay)
                    {
                        Play ();
                    }
                    return;
                }

                var mediaSource = GetPlayList (new Playlist { Items = new PlaylistItem[]{ NextItem } });

                // The Forms current item and CachedContent are both updated, so a later
                // SetVideoPlayer with this object is skipped as already bound.
                FormsPlayer.CurrentItem = NextItem;
                CachedContent = NextItem;
                this.player.LoadPlaylist (mediaSource.FirstOrDefault ());

                PlayPosition = 0;
                this.player.SeekTo (PlayPosition);

                FormsPlayer.SendPlaylistItemLoaded ();
                if (NextItem.AutoPlay)
                {
                    Play ();
                }
            }
            catch (Exception ex)
            {
                throw ex;	
            }
        }

        #endregion

        #region Position

        /// <summary>
        /// The last polled position in milliseconds; events fire only when a poll sees a different
        /// value.
        /// </summary>
        long LastPosition { get; set; }

        /// <summary>
        /// Polls on mHandler. It updates the Forms duration when it differs, and when the position
        /// has moved it sends PlayerDidStart once per StatePlay, writes the position into the Forms
        /// PositionProperty and sends PositionChanged. It also pauses at the item's end time, then
        /// reposts itself 20 ms later. A null player ends the loop because nothing is reposted;
        /// StatePause and Stop end it by removing the callback.
        /// </summary>
        void PositionChanged()
        {
            if (player == null)
            {
                return;
            }

            // Both values are milliseconds: ExoPlayer's Duration against the Forms TimeSpan's
            // TotalMilliseconds.
            if (FormsPlayer.CurrentVideoDuration.TotalMilliseconds != player.Player.Duration)
            {
                FormsPlayer.SetCurrenVideoDuration (TimeSpan.FromMilliseconds((double)player.Player.Duration));
            }

            // An unchanged position, such as while paused or buffering, sends no events, but the
            // loop still reposts.
            if (player.CurrentPosition != LastPosition)
            {
				if (WaitingForFirstPlayingMessage)
				{
					WaitingForFirstPlayingMessage = false;
					FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerDidStart);
				}
                LastPosition = player.CurrentPosition;
                // The flag is true only while the bindable property is set, so code reacting to
                // PositionProperty changes can tell the update came from here and not from the
                // user.
                PositionChangedFromRenderer = true;
                ((IElementController)FormsPlayer).SetValueFromRenderer(HyperMediaPlayer.PositionProperty, TimeSpan.FromMilliseconds((double)LastPosition));
                PositionChangedFromRenderer = false;
                FormsPlayer.SendPositionChanged ();
                // stop it if needed
                if (CachedContent.EndTimeMilliseconds != null)
                {
                    // The stop happens at the first poll at or past the end: with an end of 30000
                    // ms, a poll reading 30012 posts the Pause.
                    if (player.CurrentPosition >= Convert.ToInt64(CachedContent.EndTimeMilliseconds.Value))
                    {
                        Device.BeginInvokeOnMainThread (() => {

                            Pause ();
                        });
                    }
                }
            }
            // A 20 ms delay means about 50 polls per second while playing.
            mHandler.PostDelayed(mStatusChecker, 20);
        }

        private Handler mHandler;
        /// <summary>
        /// The same Runnable instance is both posted and passed to RemoveCallbacks, which matches
        /// pending posts by that instance.
        /// </summary>
        Java.Lang.Runnable mStatusChecker;
        
        public bool PositionChangedFromRenderer { get; private set; }

        #endregion

        #region Setup UI and set player

        /// <summary>
        /// Shows the spinner over a hidden video. Invisible keeps the TextureView in the layout,
        /// while Gone would take it out; the checks skip assignments that would not change
        /// anything.
        /// </summary>
        public void SetWaitView()
        {
            if (ThumnailImage.Visibility != ViewStates.Gone)
            {
                ThumnailImage.Visibility = ViewStates.Gone;
            }
            if (TextureView.Visibility != ViewStates.Invisible)
            {
                TextureView.Visibility = ViewStates.Invisible;
            }
            if (Indicator.Visibility != ViewStates.Visible)
            {
                Indicator.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Shows only the thumbnail, taking both the spinner and the texture out of the layout.
        /// </summary>
        public void SetThumnailView()
        {
            if (Indicator.Visibility != ViewStates.Gone)
            {
                Indicator.Visibility = ViewStates.Gone;
            }
            if (TextureView.Visibility != ViewStates.Gone)
            {
                TextureView.Visibility = ViewStates.Gone;
            }
            if (ThumnailImage.Visibility != ViewStates.Visible)
            {
                ThumnailImage.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Reveals the video once content is prepared, keeping the spinner in the layout but
        /// hidden.
        /// </summary>
        public void SetVideoView ()
        {
            if (ThumnailImage.Visibility != ViewStates.Gone)
            {
                ThumnailImage.Visibility = ViewStates.Gone;
            }
            if (Indicator.Visibility != ViewStates.Invisible)
            {
                Indicator.Visibility = ViewStates.Invisible;
            }
            if (TextureView.Visibility != ViewStates.Visible)
            {
                TextureView.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Children are added thumbnail, spinner, texture, so the texture is drawn on top. The
        /// LayoutTransition animates the visibility swaps made by the Set*View methods.
        /// </summary>
        public void InitializeUIComponents ()
        {
            var param = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.MatchParent);

            LayoutTransition = new global::Android.Animation.LayoutTransition ();
            ThumnailImage = new ImageView (Context);
            ThumnailImage.LayoutParameters = param;

            Indicator = new ProgressBar (Context);
            Indicator.Indeterminate = true;
            // KeepScreenOn on the spinner keeps the screen awake while the spinner is visible in
            // the window.
            Indicator.KeepScreenOn = true;

            // Width and Height are still 0 before the first layout pass, so this places the
            // spinner near the origin until OnLayout centres it.
            Indicator.Layout (
                Width / 2 - Indicator.MinimumWidth / 2,
                Height / 2 - Indicator.MinimumHeight / 2,
                Width / 2 + Indicator.MinimumWidth / 2,
                Height / 2 + Indicator.MinimumHeight / 2
            );

            TextureView = new TextureView(Context);
            TextureView.SurfaceTextureListener = this;
            AddView (ThumnailImage);
            AddView (Indicator);
            AddView (TextureView);
        }

        /// <summary>
        /// Rebinding to the same Forms player does nothing; a different one binds its first
        /// playlist item, or its current item when there is no playlist.
        /// </summary>
        public void SetFormsPlayer (HyperMediaPlayer formsPlayer)
        {
			if (formsPlayer == FormsPlayer)
			{
				return;
			}
			FormsPlayer = formsPlayer;
            if (FormsPlayer.Playlist != null)
            {
                SetVideoPlayer (FormsPlayer.Playlist.Items.FirstOrDefault ());
            }
            else 
            {
                SetVideoPlayer (FormsPlayer.CurrentItem);
            }
        }

        /// <summary>
        /// Binds content through the state machine, which decides whether a player must be attached
        /// first. A null item, or the same object that is already bound, does nothing.
        /// </summary>
        public void SetVideoPlayer (PlaylistItem videoPlayer)
        {
            if (videoPlayer == null) 
            {
                return;
            }
            
            // Don't do anything if it's the same item
            if (CachedContent != null && videoPlayer == CachedContent)
            {
                return;
            }
				
            CachedContent = videoPlayer;

            // Never play on attach unless explicitly told to so after
            this.shouldRestartOnPlay = true;

            FireAndTrack (PlayerCommand.AttachContent);
        }

        /// <summary>
        /// Fully tears down the player: pauses, unhooks this listener, clears the Forms current
        /// item, unloads, detaches the surface and releases it. An exception in these steps is
        /// logged and swallowed, and PlayerCompleted is still sent afterwards.
        /// </summary>
        protected void DettachPlayer ()
        {
            if (player == null)
            {
                return;
            }
            StatePause ();

            try
            {
                player.Listeners.Remove(this);
                FormsPlayer.CurrentItem = null;
                player.LoadPlaylist (null);
                player.Surface = null;
                player.Release ();
                player = null;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine (ex);
            }
            FormsPlayer.SendCurrentStateChanged(HyperMediaStateAction.PlayerCompleted);
        }

        /// <summary>
        /// Unlike DettachPlayer, this calls Recycle rather than Release, so GetHlsPlayer can hand
        /// the same instance to another view. The cache entry is removed separately by
        /// StateRecyclePlayer.
        /// </summary>
        protected void RecyclePlayer()
        {
			if (player == null)
			{
				return;
			}
            StatePause ();
            player.Recycle();  
			player.Listeners.Remove (this);
            player = null;
        }

        #endregion

        #region VideoPlayer

		/// <summary>
		/// Set true by StatePlay and cleared by the first poll that sees the position move, which
		/// is when PlayerDidStart is sent.
		/// </summary>
		private bool WaitingForFirstPlayingMessage { get; set; } = true;

        /// <summary>
        /// Stops polling and playWhenReady before anything else. This happens even when the Forms
        /// state is Idle, which returns early without storing the position.
        /// </summary>
        async void StatePause()
		{   
            try
            {
                mHandler.RemoveCallbacks(mStatusChecker);

                player.SetPlayWhenReady(false);

                // I mean, we are visible and playing -- stop playing
                if (FormsPlayer.CurrentPlayerState == HyperMediaPlayerState.Idle)
                {
                    return;
                }

                // Pause is skipped on an ended player, whose position is still saved below.
                if (player.PlaybackState!=ExoPlayer.StateEnded)
                {
                    player.PlayerControl.Pause();
                }

                // The saved position is where the next StatePlay resumes, unless
                // shouldRestartOnPlay or an out-of-range value forces 0.
                PlayPosition = player.Player.CurrentPosition;
                
                FormsPlayer.SendCurrentStateChanged(HyperMediaStateAction.PlayerCompleted);
            }
            catch (Exception e)
            {
                // Nothing before the catch is awaited, so the body runs synchronously and callers
                // such as DettachPlayer continue with the player already paused; only the logging
                // of a failure runs on a background task.
                var t = Task.Run(() => Console.WriteLine(e));
                await t;
            }
        }

        /// <summary>
        /// Reports completion, then fails any pending prepare so a waiting StateAttachContent
        /// resumes. The view then shows the spinner, pauses and recycles the player, and drops its
        /// own cache entry.
        /// </summary>
        private void StateRecyclePlayer()
		{
			FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerCompleted);
			if (tcs != null)
			{
				tcs.TrySetResult (false);
				tcs = null;
			}			
			SetWaitView();
            RecyclePlayer();
			RemoveAVPlayerForView (this);
		}

		/// <summary>
		/// The same order as StateRecyclePlayer, except that the player is released through
		/// DettachPlayer rather than kept for reuse.
		/// </summary>
		private void StateRemovePlayer()
		{
			if (tcs != null)
			{
				tcs.TrySetResult (false);
				tcs = null;
			}			
            SetWaitView();
            DettachPlayer();
			RemoveAVPlayerForView (this);
		}

        /// <summary>
        /// When true, the next StatePlay starts from 0 and clears the flag. It is set by
        /// SetVideoPlayer and at the end of an item, and cleared by StateAttachContent.
        /// </summary>
        bool shouldRestartOnPlay = false;

		/// <summary>
		/// Starts polling, marks this view as the last to be recycled, picks the start position and
		/// sets playWhenReady. For example, PlayPosition 5000 with duration 60000 and no restart
		/// seeks to 5000 if the player is elsewhere; PlayPosition 60000 with the same duration
		/// gives 0 remaining, so playback restarts from 0.
		/// </summary>
		private void StatePlay()
		{      
            WaitingForFirstPlayingMessage = true;
			FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerWillStart);

            // Start timer
            mStatusChecker.Run();

            // This view has some attention, literally
            FlagAsRecentlyUsed(this);

            #region Play Position

            var przGetPlayPos = PlayPosition;

			// A negative saved position also forces a restart from 0.
			if (przGetPlayPos < 0)
			{
				shouldRestartOnPlay = true;
			}
			else if ((player.Duration - PlayPosition) <= 0)
			{
				shouldRestartOnPlay = true;
			}

            if (shouldRestartOnPlay)
            {
				shouldRestartOnPlay = false;
                PlayPosition = 0;
            }

            // The seek is skipped when the player already sits at the target position.
            if (PlayPosition != player.CurrentPosition)
            {
                player.SeekTo(PlayPosition);
            }
            #endregion

            player.SetPlayWhenReady(true);
		}

        /// <summary>
        /// A generation token: StateAttachPlayer and OnError replace it, and StateAttachContent
        /// compares it with the value it captured before awaiting, to detect a newer attach or a
        /// failure.
        /// </summary>
        string concurrentGuid = Guid.NewGuid().ToString();

        /// <summary>
        /// Sends the loading event, then either confirms an existing player or takes one from the
        /// cache onto a fresh TextureView, and fires AttachPlayerSuccess. With no CachedContent it
        /// reports MediaFailed and fires nothing, leaving the machine in its AttachingPlayer state.
        /// </summary>
        void StateAttachPlayer()
        {
			// this is to handle the app being closed while in the middle of a loading
			concurrentGuid = Guid.NewGuid ().ToString ();

			var concurrentGuidCopy = concurrentGuid;

			FormsPlayer.SendPlaylistItemLoading ();
			if (CachedContent == null)
			{
				System.Console.WriteLine ("cachedContent is null");
				FormsPlayer.SendMediaFailed();
				return;
			}
				
			if (player != null) 
			{
				FireAndTrack (PlayerCommand.AttachPlayerSuccess);
             	return;
			}

            // Clearing the listener first means the old view's surface destruction does not call
            // back into OnSurfaceTextureDestroyed and remove the player.
            TextureView.SurfaceTextureListener = null;
            RemoveView (TextureView);

			var param = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent,
				ViewGroup.LayoutParams.MatchParent);

			// A new TextureView reports its surface through OnSurfaceTextureAvailable once it is
			// on screen, which hands that surface to the player assigned below.
			TextureView = new TextureView(Context);
			TextureView.LayoutParameters = param;
			TextureView.SurfaceTextureListener = this;
			// Gives the new view bounds straight away, before the next layout pass runs OnLayout.
			TextureView.Layout(0, 0, Width, Height);

			AddView (TextureView);
			SetWaitView ();
			
            // May force another view to recycle its player if the shared cache is full.
            player = GetHlsPlayer (this);			

			// Removing before adding keeps this view registered once, even if a recycled player
			// still listed it.
			player.Listeners.Remove(this);
			player.Listeners.Add(this);

			FireAndTrack (PlayerCommand.AttachPlayerSuccess);
        } 

		/// <summary>
		/// Loads CachedContent into the player paused, seeks to the item's start time and prepares
		/// it, then awaits readiness. If the result still applies, it shows the video, fires
		/// AttachContentSuccess and sends the opened and loaded events.
		/// </summary>
		async void StateAttachContent()
		{
            try
            {
				// The token is captured before the await, so a newer StateAttachPlayer or an
				// OnError during prepare changes concurrentGuid and makes the check below fail.
				var cachedContentGuid = concurrentGuid;

                SetWaitView();

				var mediaSource = GetPlayList (new Playlist { Items = new PlaylistItem[] { CachedContent } });

				FormsPlayer.CurrentItem = CachedContent;
				player.LoadPlaylist (mediaSource.FirstOrDefault ());

                // playWhenReady stays false during prepare; whether playback starts is decided by
                // StatePlay after AttachContentSuccess.
                player.SetPlayWhenReady(false);

				// The start time sets the resume point: StartTimeMilliseconds 12000 seeks to
				// 12000, and with the restart flag cleared on the next line, StatePlay keeps 12000
				// instead of resetting to 0.
				PlayPosition = CachedContent.StartTimeMilliseconds != null ? Convert.ToInt64(CachedContent.StartTimeMilliseconds.Value) : 0;
				shouldRestartOnPlay = false;
				player.SeekTo (PlayPosition);

				player.Prepare ();

				// Waits for Ready, or for the false result that recycle, remove or an error sends.
				await PreparePlayer();

				// The result is dropped if the player was removed, the load failed or a newer
				// attach started while preparing.
				if (StateMachine.CurrentState == PlayerState.NoPlayer || cachedContentGuid != concurrentGuid)
				{
					return;
				}
                SetVideoView();

				FireAndTrack (PlayerCommand.AttachContentSuccess);

                FormsPlayer.SendStreamSourceChanged();
                FormsPlayer.SendMediaOpened();
				FormsPlayer.SendPlaylistItemLoaded ();
            }
            catch (Exception  ex)
            {
                // Errors, including GetPlayList throwing on a blank address, are logged without
                // firing AttachContentSuccess, so the machine stays in its AttachingContent state.
                await System.Threading.Tasks.Task.Run(() => Console.WriteLine (ex));
            }
        }


        #endregion

        #region MediaPlayer
        /// <summary>
        /// Rotates the current TextureView by the given number of degrees about its pivot.
        /// </summary>
        public void SetVideoRotation (int degrees)
        {
            TextureView.Rotation = degrees;
        }

        /// <summary>
        /// Forwards the volume to the attached player.
        /// </summary>
        public void UpdateVolume (float volume)
        {
            player.UpdateAudioVolume(volume);
        }

        #endregion

        #region Actions

        /// <summary>
        /// The effect depends on the state: it pauses from Playing, records the intent while
        /// attaching, and does nothing in NoPlayer or ReadyToPlay.
        /// </summary>
        public void Pause()
        {
            FireAndTrack (PlayerCommand.Pause);
        }

        /// <summary>
        /// Pauses the player and polling directly, then fires Pause so the state machine leaves
        /// Playing and a later Play resumes.
        /// </summary>
        public void Stop()
        {
			FormsPlayer.SendCurrentStateChanged (HyperMediaStateAction.PlayerCompleted);
            mHandler.RemoveCallbacks(mStatusChecker);
            // The position is saved here only if the player was actually playing; from Playing,
            // the Pause fired below runs StatePause, which reads it again.
            if (player.PlayerControl.IsPlaying)
            {
                player.PlayerControl.Pause();
                PlayPosition = player.Player.CurrentPosition;
            }
            FireAndTrack(PlayerCommand.Pause);
        }

        /// <summary>
        /// Stores the target in PlayPosition, so a later StatePlay resumes there rather than at the
        /// previous spot: 90 seconds becomes 90000 ms. IsSeeking is true on the Forms player while
        /// the seek is issued.
        /// </summary>
        public void SeekTo(TimeSpan position)
        {
            if (player == null)
            {
                return;
            }
            
            FormsPlayer.IsSeeking = true;

            PlayPosition = (long)position.TotalMilliseconds;
            player.SeekTo (PlayPosition);

            FormsPlayer.IsSeeking = false;
            FormsPlayer.SendSeekCompleted();
        }

        /// <summary>
        /// From ReadyToPlay it runs StatePlay, from NoPlayer it reattaches and plays once loaded,
        /// and while attaching it records the Play intent.
        /// </summary>
        public void Play()
        {
           FireAndTrack(PlayerCommand.Play);
        }

        #endregion

        #region Supporting Methods

        /// <summary>
        /// Every command goes through here, so state changes can be traced with debugOutput.
        /// </summary>
        private  void FireAndTrack(PlayerCommand command)
        {
        	if (debugOutput)
        		Console.WriteLine ($"{_debugId}: FireAndTrack({command}) [StateMachine.CurrentState: {StateMachine.CurrentState}] [player: {DebugStringForPlayerState()}]");
            StateMachine.Fire(command);
        }

        static int staticDebugId = 0;
        /// <summary>
        /// Each instance takes the next number when it is constructed, to tell views apart in the
        /// trace output.
        /// </summary>
        readonly int _debugId = staticDebugId++;

        /// <summary>
        /// Gives a readable name for the player's playback state for trace lines, or notes that no
        /// player is attached.
        /// </summary>
        private string DebugStringForPlayerState()
        {
            if (player == null)
            {
                return "player is null";
            }
            switch (player.PlaybackState)
            {

                case ExoPlayer.StateBuffering:
                    return "ExoPlayer.StateBuffering";
                case ExoPlayer.StateEnded:
                    return "ExoPlayer.StateEnded";
                case ExoPlayer.StateIdle:
                    return "ExoPlayer.StateIdle";
                case ExoPlayer.StatePreparing:
                    return "ExoPlayer.StatePreparing";
                case ExoPlayer.StateReady:
                    return "ExoPlayer.StateReady";
                case (int)ExoPlayer.UnknownTime:
                    return "ExoPlayer.UnknownTime";
                default:
                    return "unknown state";
            }
        }

        #endregion
    }
}
