/*
 * Provides a Xamarin.Forms view that exposes a media player's settings, playlist and commands as
 * bindable properties, together with the event-argument types for its notifications. Public
 * commands such as Play, Pause, Stop and LoadNextPlaylistItem only assign PlayerAction, and
 * whatever observes that property carries out the command. Internal Send methods raise the events,
 * and SendCurrentStateChanged also turns each state action into a new CurrentPlayerState before
 * raising its events in a fixed order. A static weak reference tracks the last player told to
 * play, so starting another player pauses it and PageWillTransition can pause it.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using System.Linq;
namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
	/// <summary>
	/// Reports where InsertPlaylistItem put an item: the position found after insertion, the
	/// inserted item and the playlist, whose Items array already holds the item.
	/// </summary>
	public class OnElmentAddedEventsArgs : EventArgs
	{
		public int Index ;
		public PlaylistItem  Item;
		public Playlist Playlist;
		
		public OnElmentAddedEventsArgs(int index,PlaylistItem item,Playlist playlist)
		{
			this.Index = index;
			this.Item = item;
			this.Playlist = playlist;
		}
	} 
	public class OnPlayerEventsArgs : EventArgs
    {
		public OnPlayerEventsArgs(PlaylistItem item)
		{
				this.Item = item;
		}
		public PlaylistItem Item { get; set; }
	}
    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(HyperMediaStateAction newaction, HyperMediaPlayerState newstate, HyperMediaPlayerState oldstate, PlaylistItem item, bool play = false)
        {
            this.Item = item;
            this.NewAction = newaction;
            this.OldState = oldstate;
            this.NewState = newstate;
        }
        /// <summary>
        /// A single shared instance for "no action, Idle to Idle, no item". All its setters are
        /// private, so code outside this class cannot change it.
        /// </summary>
        public static StateChangedEventArgs DefaultState = new StateChangedEventArgs(HyperMediaStateAction.None, HyperMediaPlayerState.Idle, HyperMediaPlayerState.Idle, null);

        
        public PlaylistItem Item { get; private set; }



        public HyperMediaStateAction NewAction {get; private set; }
        public HyperMediaPlayerState NewState { get; private set; }
        public HyperMediaPlayerState OldState { get; private set; }
    }
    public class PositionChangedArgs : EventArgs
    {

        public PositionChangedArgs(TimeSpan newposition)
        {
            NewPosition = newposition;
        }


        public TimeSpan NewPosition { get; private set; }
    }

    public class HyperMediaPlayer : Xamarin.Forms.View
    {
        /// <summary>
        /// Holds the player whose PlayerAction was last set to Play. Because the reference is weak,
        /// this static field does not keep a finished view alive. It starts with no target, so
        /// TryGetTarget fails until the first Play.
        /// </summary>
        static readonly WeakReference<HyperMediaPlayer> FocusedVideo = new WeakReference<HyperMediaPlayer>(null);

        /// <summary>
        /// Backing store for CurrentVideoDuration. It is not a bindable property, so
        /// SetCurrenVideoDuration must raise the property change itself.
        /// </summary>
        TimeSpan _currentVideoDuration;

        public static readonly BindableProperty VideoAspectProperty =
            BindableProperty.Create<HyperMediaPlayer, HyperMediaVideoAspect>(
                p => p.VideoAspect, HyperMediaVideoAspect.AspectFit);

        /// <summary>
        /// The default is an empty delegate, so reading this property without ever setting it still
        /// yields a non-null Action that does nothing when invoked.
        /// </summary>
        public static readonly BindableProperty PlayerTappedHackCommandProperty =
            BindableProperty.Create<HyperMediaPlayer, Action>(
                p => p.PlayerTappedHackCommand, () => { });

        public static readonly BindableProperty VideoRotationProperty =
            BindableProperty.Create<HyperMediaPlayer, int>(
                p => p.VideoRotation, 0);

        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create<HyperMediaPlayer, TimeSpan>(
                p => p.Position, TimeSpan.FromSeconds(0));

        public static readonly BindableProperty IsSeekingProperty =
            BindableProperty.Create<HyperMediaPlayer, bool>(
                p => p.IsSeeking, false);

        public static readonly BindableProperty DisableAudioProperty =
            BindableProperty.Create<HyperMediaPlayer, bool>(
                p => p.DisableAudio, false);

        public static readonly BindableProperty IsRemoteConnectedProperty =
            BindableProperty.Create<HyperMediaPlayer, bool>(
                p => p.IsRemoteConnected, false);

        public static readonly BindableProperty CurrentPlayerStateProperty =
            BindableProperty.Create<HyperMediaPlayer, HyperMediaPlayerState>(
                p => p.CurrentPlayerState, HyperMediaPlayerState.Idle);

        /// <summary>
        /// Holds the last requested command, which observers react to. Setting a bindable property
        /// to the value it already has raises no change, so two Play calls in a row give only one
        /// notification.
        /// </summary>
        public static readonly BindableProperty PlayerStateActionProperty =
            BindableProperty.Create<HyperMediaPlayer, PlayerStateAction>(
                p => p.PlayerAction, PlayerStateAction.None);

        public static readonly BindableProperty VolumeProperty =
            BindableProperty.Create<HyperMediaPlayer,float>(
                p => p.Volume, 1.0f);

        public static readonly BindableProperty PlaylistProperty =
            BindableProperty.Create<HyperMediaPlayer, Playlist>(
                p => p.Playlist,null);

        public static readonly BindableProperty NativeRendererProperty =
         BindableProperty.Create<HyperMediaPlayer, object>(
             p => p.NativeRenderer, null);

        public HyperMediaPlayer()
        {

        }
        /// <summary>
        /// Pauses the focused player if it is still alive; with no focused player this does
        /// nothing.
        /// </summary>
        public static void PageWillTransition()
		{
            HyperMediaPlayer _owner;
            if (FocusedVideo.TryGetTarget(out _owner))
            {
                _owner.Pause();
            }

        }


        public TimeSpan CurrentVideoDuration
        {
            get { return _currentVideoDuration; }
        }

        /// <summary>
        /// Internal, so only code in this assembly can update the duration; it notifies bindings by
        /// the property's name.
        /// </summary>
        internal void SetCurrenVideoDuration(TimeSpan duration)
        {
            _currentVideoDuration = duration;
            OnPropertyChanged(nameof(CurrentVideoDuration));

        }

        public event EventHandler<OnPlayerEventsArgs> HandleOnPlayerWillStart;
        private void SendOnPlayerWillStart()
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot leave a null to invoke. The other Send methods follow the same
            // pattern.
            var eh = this.HandleOnPlayerWillStart;
            if (eh != null)
            {
                eh(this,new OnPlayerEventsArgs(this.CurrentItem));
            }
        }
        public event EventHandler<OnPlayerEventsArgs> HandleOnPlayerDidStart;
        private void SendOnPlayerDidStart()
        {
            var eh = this.HandleOnPlayerDidStart;
            if (eh != null)
            {
                eh(this, new OnPlayerEventsArgs(this.CurrentItem));
            }
        }


        public event EventHandler<OnPlayerEventsArgs> HandleOnPlayerProgress;
        private void SendOnPlayerProgress()
        {
            var eh = this.HandleOnPlayerProgress;
            if (eh != null)
            {
                eh(this, new OnPlayerEventsArgs(this.CurrentItem));
            }
        }

        public event EventHandler<OnPlayerEventsArgs> HandleOnPlayerCompleted;
        private void SendOnPlayerCompleted()
        {
            var eh = this.HandleOnPlayerCompleted;
            if (eh != null)
            {
                eh(this, new OnPlayerEventsArgs(this.CurrentItem));
            }
        }

        public event EventHandler<OnPlayerEventsArgs> HandleOnPlayerPlayedToEnd;
        private void SendOnPlayerPlayedToEnd()
        {
            var eh = this.HandleOnPlayerPlayedToEnd;
            if (eh != null)
            {
                eh(this, new OnPlayerEventsArgs(this.CurrentItem));
            }
        }

		public event EventHandler<OnElmentAddedEventsArgs> HandleOnElmentAdded;
		/// <summary>
		/// Index -1 appends, and 0 through Length-1 inserts before the existing item there. Length
		/// itself is rejected, so appending works only through -1, and on an empty playlist -1 is
		/// the only index allowed. Example: with three items, index 1 puts the new item second and
		/// moves the old second and third items to positions 2 and 3.
		/// </summary>
		public void InsertPlaylistItem(PlaylistItem NewItem , int index = -1)
			
		{
			if (this.Playlist == null)
			{
				// No list is created here when Playlist is null; the call throws and nothing
				// changes.
				throw new NotImplementedException("Current Playlist is null");
			}
			if ( index <= -2 || index >= this.Playlist.Items.Length )
			{
				throw new IndexOutOfRangeException("Index is out of range");
			}
			List<PlaylistItem> itemsList = this.Playlist.Items.ToList<PlaylistItem>();
			if (index == -1)
			{
				itemsList.Add(NewItem);
			}
			else
			{
				itemsList.Insert(index, NewItem);
			}
			
			// Items gets a new array, but the Playlist object stays the same, so PlaylistProperty
			// itself raises no change.
			this.Playlist.Items = itemsList.ToArray<PlaylistItem>();
			var eh = this.HandleOnElmentAdded;
			if (eh != null)
			{
				// The index is found again with IndexOf, which returns the first equal element. If
				// the item was already in the list before the insert point, the event reports that
				// earlier position. Example: item X at 0, inserting X at 2 reports index 0.
				var Eindex = itemsList.IndexOf(NewItem);
				eh(this,new OnElmentAddedEventsArgs(Eindex,NewItem,this.Playlist));
			}
			
		}

        public event EventHandler<PositionChangedArgs> PositionChanged;
        internal void SendPositionChanged()
        {
            var eh = this.PositionChanged;
            if (eh != null)
            {
                eh(this, new PositionChangedArgs(this.Position));
            }
        }

        public event EventHandler MediaOpened;
        internal void SendMediaOpened()
        {
            var eh = this.MediaOpened;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        public event EventHandler PlaylistLoaded;
        internal void SendPlaylistLoaded()
        {
            var eh = this.PlaylistLoaded;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }


        public event EventHandler PlaylistItemLoaded;
        internal void SendPlaylistItemLoaded()
        {
            var eh = this.PlaylistItemLoaded;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        public event EventHandler PlaylistItemLoading;
        internal void SendPlaylistItemLoading()
        {
            var eh = this.PlaylistItemLoading;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        public event EventHandler SeekCompleted;
        internal void SendSeekCompleted()
        {
            var eh = this.SeekCompleted;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        public event EventHandler<StateChangedEventArgs> CurrentStateChanged;
        /// <summary>
        /// Keeps the old state in z, sets a new CurrentPlayerState from the action, then raises the
        /// events. If the state changed, it raises PlayStatusWillChange first, then the action
        /// itself, then the matching OnPlayer event, then PlayStatusChanged. Example: Idle plus
        /// PlayerDidStart sets Playing and raises WillChange(Playing, Idle),
        /// PlayerDidStart(Playing, Idle), HandleOnPlayerDidStart and PlayStatusChanged(Playing,
        /// Idle). If the player was already Playing, only the PlayerDidStart arguments and
        /// HandleOnPlayerDidStart go out.
        /// </summary>
        internal void SendCurrentStateChanged(HyperMediaStateAction action)
        {
            var eh = this.CurrentStateChanged;
            var z = CurrentPlayerState;
            // The end and complete actions set Idle, DidStart sets Playing and WillStart sets
            // Seeking. None, Progress and any value not listed leave the state as it is.
            switch (action)
            {
                case HyperMediaStateAction.None:
                    break;
                case HyperMediaStateAction.PlayerPlayedToEnd:
                    CurrentPlayerState = HyperMediaPlayerState.Idle;
                    break;
                case HyperMediaStateAction.PlayerCompleted:
                    CurrentPlayerState = HyperMediaPlayerState.Idle;
                    break;
                case HyperMediaStateAction.PlayerDidStart:
                    CurrentPlayerState = HyperMediaPlayerState.Playing;
                    break;
                case HyperMediaStateAction.PlayerPlayedToEndOfList:
                    CurrentPlayerState = HyperMediaPlayerState.Idle;
                    break;
                case HyperMediaStateAction.PlayerPlayedToEndOfVideo:
                    CurrentPlayerState = HyperMediaPlayerState.Idle;
                    break;

                case HyperMediaStateAction.PlayerProgress:
                    break;
                case HyperMediaStateAction.PlayerWillStart:
                    CurrentPlayerState = HyperMediaPlayerState.Seeking;
                    break;
            }
            if (eh != null)
            {
                if (z != CurrentPlayerState)
                {
                    // The state was assigned above, so even this "will change" notice already
                    // carries the new state as NewState and the old one as OldState.
                    eh(this, new StateChangedEventArgs(HyperMediaStateAction.PlayStatusWillChange, CurrentPlayerState, z, CurrentItem));
                }
                eh(this, new StateChangedEventArgs(action, CurrentPlayerState, z, CurrentItem));
            }
            // All three played-to-end actions raise HandleOnPlayerPlayedToEnd. PlayerCompleted
            // raises its own HandleOnPlayerCompleted instead.
            switch (action)
            {
                case HyperMediaStateAction.PlayerPlayedToEnd:
                    SendOnPlayerPlayedToEnd();
                    break;
                case HyperMediaStateAction.PlayerCompleted:
                    SendOnPlayerCompleted();
                    break;
                case HyperMediaStateAction.PlayerDidStart:
                    SendOnPlayerDidStart();
                    break;
                case HyperMediaStateAction.PlayerPlayedToEndOfList:
                    SendOnPlayerPlayedToEnd();
                    break;
                case HyperMediaStateAction.PlayerPlayedToEndOfVideo:
                    SendOnPlayerPlayedToEnd();
                    break;

                case HyperMediaStateAction.PlayerProgress:
                    SendOnPlayerProgress();
                    break;
                case HyperMediaStateAction.PlayerWillStart:
                    SendOnPlayerWillStart();
                    break;
            }
            // Uses eh captured at the start, so a handler subscribed while the earlier events ran
            // is not called in this pass.
            if (eh != null && z != CurrentPlayerState)
            {
                eh(this, new StateChangedEventArgs(HyperMediaStateAction.PlayStatusChanged, CurrentPlayerState, z, CurrentItem));
            }

        }

        public event EventHandler MediaFailed;
        internal void SendMediaFailed()
        {
            var eh = this.MediaFailed;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        public event EventHandler StreamSourceChanged;        
        internal void SendStreamSourceChanged()
        {
            var eh = this.StreamSourceChanged;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        #region Public Properties


        public HyperMediaVideoAspect VideoAspect
        {
            get
            {
                return (HyperMediaVideoAspect)GetValue(VideoAspectProperty);
            }
            set { SetValue(VideoAspectProperty, (object)value); }
        }

        public Action PlayerTappedHackCommand
        {
            get
            {
                return (Action)GetValue(PlayerTappedHackCommandProperty);
            }
            set { SetValue(PlayerTappedHackCommandProperty, value); }
        }

        public int VideoRotation
        {
            get
            {
                return (int)GetValue(VideoRotationProperty);
            }
            set { SetValue(VideoRotationProperty, value); }
        }

        public TimeSpan Position {
            get
            {
                return (TimeSpan)GetValue(PositionProperty);
            }
            set { SetValue(PositionProperty, value); }
        }

        public bool IsSeeking {
            get
            {
                return (bool)GetValue(IsSeekingProperty);
            }
            set { SetValue(IsSeekingProperty, value); }
        }



        public bool DisableAudio {
            get
            {
                return (bool)GetValue(DisableAudioProperty);
            }
            set { SetValue(DisableAudioProperty, value); }
        }



        public bool IsRemoteConnected {
            get
            {
                return (bool)GetValue(IsRemoteConnectedProperty);
            }
            set { SetValue(IsRemoteConnectedProperty, value); }
        }



        public HyperMediaPlayerState CurrentPlayerState {
            get
            {
                return (HyperMediaPlayerState)GetValue(CurrentPlayerStateProperty);
            }
            set { SetValue(CurrentPlayerStateProperty, value); }
        }



        public PlayerStateAction PlayerAction {
            get
            {
                return (PlayerStateAction)GetValue(PlayerStateActionProperty);
            }
            // Before storing Play, another focused player that is still alive is paused and this
            // one becomes the focus. Pausing sets that player's own PlayerAction, so only one
            // player at a time is left with Play through this property. Other commands leave the
            // focus unchanged.
            set
            {
                if (value == PlayerStateAction.Play)
                {
                    HyperMediaPlayer previousOwner;
                    if (HyperMediaPlayer.FocusedVideo.TryGetTarget(out previousOwner) 
                        && this != previousOwner)
                    {
						previousOwner.Pause();
                    }
                    HyperMediaPlayer.FocusedVideo.SetTarget(this);
                }
                SetValue(PlayerStateActionProperty, value);
            }
        }

        public float Volume {
            get
            {
                return (float)GetValue(VolumeProperty);
            }
            set { SetValue(VolumeProperty, value); }
        }


        public Playlist Playlist 
        { 
            get
            {
                return (Playlist)GetValue(PlaylistProperty);
            }
            set { SetValue(PlaylistProperty, value); }        
        }
        /// <summary>
        /// Reads through the playlist, so it is null while no playlist is set.
        /// </summary>
        public PlaylistItem CurrentItem
        {
            get
            {
                return this.Playlist?.CurrentItem;
            }
            set {
                // A null value clears the playlist's current item but keeps the playlist itself.
                if (value == null)
                {
                    if (this.Playlist != null)
                        this.Playlist.CurrentItem = null;
                    return;
                }
                // With no playlist, or for an item not in it, a new one-item playlist is created
                // holding the value. Its CurrentItem is not set here.
                if (this.Playlist == null || !this.Playlist.Items.Contains(value))
                {
                    // Replacing the playlist raises a PlaylistProperty change, so observers see a
                    // whole new list rather than a change of item.
                    this.Playlist = new Playlist {
						Items = new PlaylistItem[] {value}
					};
				}
                else
                {
                    this.Playlist.CurrentItem = value;
                }
            }
        }

		#endregion

		public void Play ()
        {
            PlayerAction = PlayerStateAction.Play;
        }

        public void Pause ()
        {
            PlayerAction = PlayerStateAction.Pause;
        }

        public void PlayPause()
        {
            PlayerAction = PlayerStateAction.PlayPause;
        }
        public void Stop()
        {
            PlayerAction = PlayerStateAction.Stop;
        }
        public void IncreaseVolume()
        {
            // Steps up by 0.1 and stops at 1.0; for example, 0.95 becomes 1.0. A volume set above
            // 1.0 directly is left unchanged.
            if (Volume <= 1.0f)
            {
                Volume = Math.Min(1.0f, Volume + 0.1f);
            }
        }
        public void DecreaseVolume()
        {
            // Steps down by 0.1 and stops at 0.0; for example, 0.05 becomes 0.0. A volume below
            // zero is left unchanged.
            if (Volume >= 0.0f)
            {
                Volume = Math.Max(0.0f, Volume - 0.1f);
            }
        }

        /// <summary>
        /// Adds the offset to the current Position without any clamping. A negative offset moves
        /// backward, so 5 s with -10 s gives -5 s.
        /// </summary>
        public void SeekBy(TimeSpan time)
        {
            Position += time;
        }

        public void SeekTo(TimeSpan time)
        {
            Position = time;
        }


        /// <summary>
        /// The playlist must not be null, because the next line sets its index through the Playlist
        /// getter. Setting the index after the assignment starts every loaded list at its first
        /// item.
        /// </summary>
        public void LoadPlayList(Playlist playlist)
        {
            Playlist = playlist;
            Playlist.CurrentItemIndex = 0;
        }

        /// <summary>
        /// Does nothing without a playlist; otherwise it sends the LoadNext command through
        /// PlayerAction.
        /// </summary>
        public void LoadNextPlaylistItem()
        {
            if (Playlist != null)
            {
                PlayerAction = PlayerStateAction.LoadNext;
            }
        }

        public object NativeRenderer
        {
            get
            {
                return  GetValue(NativeRendererProperty);
            }
            set { SetValue(NativeRendererProperty, value); }
        }
        /// <summary>
        /// Stores the given object in NativeRenderer, so anything bound to that property sees the
        /// change.
        /// </summary>
        public void AttachedNativeRenderer(object nativeRenderer)
        {
            NativeRenderer = nativeRenderer;
        }
    }
}
