/*
 * Shows one newsfeed item as a square cell: a one-cell grid stacks a thumbnail, the
 * HyperMediaPlayer, a four-option overlay, an animated surface, a footer and a header. Binding a
 * BetVM hands it to the header, footer, overlay and surface, loads its content into the player
 * through the VideoContent bindable property, and subscribes to player state and item changes. On
 * each rebind, the handler on the previous item is detached. Player state events log hits and keep
 * the item's Play flag in step. When playback reaches the end, they show the overlay and call
 * HandleSegmentCompleted.
 */
using System;
using NorneRix.DataObjects;
using Xamarin.Forms;
using NORDEMEX.Playback.BaseLayouts;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using NORDEMEX.Infrastructure.HyperMedia;
using NorneRix.Framework;
using System.ComponentModel;

namespace NorneRix.App
{
	public class NewsfeedItemPlayer : ContentView
	{
		/// <summary>
		/// Created in SetUpView and set to null only by HackDisappearing.
		/// </summary>
		private HyperMediaPlayer formsVideoPlayer;
		private BetVM betVM;

		/// <summary>
		/// A OneWay bindable property whose accessor is private; each change is handled in
		/// OnPropertyChanged, which reloads the playlist and the thumbnail.
		/// </summary>
		public static readonly BindableProperty VideoContentProperty = BindableProperty.Create<NewsfeedItemPlayer, Content> (p => p.VideoContent, default(Content), BindingMode.OneWay);

		private Image ribbon;
		private Image videoThumbnail;

		private NewsfeedFooter footer;
		private NewsfeedHeader header;
		private NewsfeedVideoOverlays newsfeedVideoOverlays;
		private NewsfeedAnimatedSurface newsfeedAnimatedSurface;

		/// <summary>
		/// videoSize sets both the width and height requests before SetUpView, which copies them
		/// into every child. IsHeaderView is also set first because SetUpView passes it on.
		/// </summary>
		public NewsfeedItemPlayer (double videoSize, bool isHeaderView = false)
		{
			IsHeaderView = isHeaderView;

			BackgroundColor = Color.Transparent;

			BackgroundColor = Color.Black;
			HeightRequest = videoSize;
			WidthRequest = videoSize;
            SetUpView (videoSize);
		}

		private Content VideoContent
		{
			get { return (Content)GetValue (VideoContentProperty); }
			set {
				SetValue (VideoContentProperty, value);
				if (formsVideoPlayer != null) {
				}
			}
		}

		protected override void OnPropertyChanged (string propertyName)
		{
			base.OnPropertyChanged (propertyName);
			if (propertyName == VideoContentProperty.PropertyName) {
				if (formsVideoPlayer != null) {
					// Each change replaces the playlist with a single item built from the new
					// content.
					formsVideoPlayer.LoadPlayList(new Playlist () { Items = new PlaylistItem[] { VideoContent.ToNORDEMEXPlayListItem(false) } });
				}
				// A blank URL leaves the previous image source in place. A non-blank one is cached
				// with a validity of TimeSpan.MaxValue.
				if (!String.IsNullOrWhiteSpace(VideoContent.ThumbnailUrl))
				{
					videoThumbnail.Source = new UriImageSource {
						Uri = new Uri(VideoContent.ThumbnailUrl),
						CachingEnabled = true,
						CacheValidity = TimeSpan.MaxValue
					};
				}
			} 
		}

		private void StartPlayback()
		{
			if (formsVideoPlayer != null) {
				formsVideoPlayer.Play();
			}
		}

		private void StopPlayback()
		{
			if (formsVideoPlayer != null) {
				formsVideoPlayer.Stop();
			}
		}

		/// <summary>
		/// Does nothing once HackDisappearing has cleared the player.
		/// </summary>
		public void PausePlayback()
		{
			if (formsVideoPlayer != null) {
				formsVideoPlayer.Pause();
			}
		}

		public bool IsHeaderView { get; set; }

		Grid grid;
		/// <summary>
		/// The BetVM whose item currently carries this view's handler, kept so the handler can be
		/// removed from exactly that item on the next rebind.
		/// </summary>
		BetVM bindedBetVM;


		void BetVM_NewsfeedItem_PropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			// Keeps VideoContent in step when the item's ContentVM is replaced; other property
			// names are ignored.
			if (e.PropertyName == "ContentVM") {
				VideoContent = betVM.NewsfeedItem.ContentVM.Content;
			}
		}

		protected override void OnBindingContextChanged ()
		{
			if (bindedBetVM != null) {
				bindedBetVM.NewsfeedItem.PropertyChanged -= BetVM_NewsfeedItem_PropertyChanged;
				bindedBetVM = null;
			}

			// Unhooked before the null check so a cleared context leaves no state handler
			// attached; skipped when HackDisappearing has already removed the player.
			if (formsVideoPlayer != null) {
				formsVideoPlayer.CurrentStateChanged -= FormsVideoPlayer_CurrentStateChanged;
			}

			// After HackDisappearing there is no player left to bind.
			if (BindingContext == null || formsVideoPlayer == null) {
				base.OnBindingContextChanged ();
				return;
			}

			// Any non-null context that is not a BetVM throws.
			betVM = (BindingContext as BetVM);
			if (betVM == null) {
				throw new ArgumentException ("NewsfeedItemPlayer only supports BetVM");
			}

			VideoContent = betVM.NewsfeedItem.ContentVM.Content;

			// Set the header and footers
			header.BindingContext = betVM;
			footer.BindingContext = betVM;
			newsfeedVideoOverlays.BindingContext = betVM;
			newsfeedAnimatedSurface.BindingContext = betVM;

			// Removing before adding means repeated binding to the same player leaves one handler,
			// not a stack of them.
			formsVideoPlayer.CurrentStateChanged -= FormsVideoPlayer_CurrentStateChanged;
			formsVideoPlayer.CurrentStateChanged += FormsVideoPlayer_CurrentStateChanged;

	
			betVM.NewsfeedItem.PropertyChanged -= BetVM_NewsfeedItem_PropertyChanged;
			betVM.NewsfeedItem.PropertyChanged += BetVM_NewsfeedItem_PropertyChanged;
			bindedBetVM = betVM;

			// Adds the tap gesture again if Disappearing cleared it.
			Appearing ();

			base.OnBindingContextChanged ();
		}
		public void Appearing()
		{
			//required to prevent multiple gestures being built up
			if (formsVideoPlayer.GestureRecognizers.Count == 0) {
				Command tapsAndStuffCommand = new Command (StartStopPlayer);
				TapGestureRecognizer playerLayoutTap = new TapGestureRecognizer () { Command = tapsAndStuffCommand };
				formsVideoPlayer.GestureRecognizers.Add (playerLayoutTap);
				// The recognizer and the player's own tap callback both lead to StartStopPlayer.
				formsVideoPlayer.PlayerTappedHackCommand = () => { StartStopPlayer(); };
			}
		}

		private void SetUpView (double videoSize)
		{
			if (formsVideoPlayer == null) {
				formsVideoPlayer = new HyperMediaPlayer()
				{
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					WidthRequest = this.WidthRequest,
					HeightRequest = this.HeightRequest,
					VideoAspect = HyperMediaVideoAspect.Fill
				};
			}

            // Every child goes into cell 0,0, so the order of the adds below sets the stacking:
            // the thumbnail is at the bottom and the header on top.
            grid = new Grid()
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = this.WidthRequest,
                HeightRequest = this.HeightRequest,
            };

			if (newsfeedVideoOverlays == null) {
				newsfeedVideoOverlays = new NewsfeedVideoOverlays () {
					WidthRequest = this.WidthRequest,
					HeightRequest = this.HeightRequest,

					TopLeftText = "View\nResponses",
					TopRightText = "Post\nResponse",
					BottomLeftText = "Replay\nVideo",
					BottomRightText = "Share",
				};

				// Replay fades the overlay out, disables it, logs a Replayed hit and restarts
				// playback from zero seconds.
				newsfeedVideoOverlays.BottomLeftClickedAction = new Command((obj) => {
					newsfeedVideoOverlays.FadeTo(0, 333);
					newsfeedVideoOverlays.IsEnabled = false;

					betVM.RalviBex.LogHit (BetHitType.Replayed);


					formsVideoPlayer.SeekTo(TimeSpan.FromSeconds(0));
					formsVideoPlayer.Play();
				});
			}

			newsfeedAnimatedSurface = new NewsfeedAnimatedSurface (videoSize);

			if (this.header == null) {
				this.header = new NewsfeedHeader ();
			}
			header.VerticalOptions = LayoutOptions.Start;

			if (footer == null) {
				footer = new NewsfeedFooter (false);
			}
			footer.VerticalOptions = LayoutOptions.End;
			footer.IsHeaderView = IsHeaderView;
			header.IsHeaderView = IsHeaderView;
			newsfeedVideoOverlays.IsHeaderView = IsHeaderView;

			if (IsHeaderView) {
				footer.ShowViewIcon = false;
			}
				
			// The overlay starts transparent, disabled and invisible; HandleOnPlayerPlayedToEnd
			// undoes all three.
			newsfeedVideoOverlays.FadeTo (0, 0, Easing.SinInOut);
			newsfeedVideoOverlays.IsEnabled = false;
			newsfeedVideoOverlays.IsVisible = false;

			this.videoThumbnail = new Image {
				WidthRequest = this.WidthRequest,
				HeightRequest = this.HeightRequest
			};

			grid.Children.Add (videoThumbnail, 0, 0);
			grid.Children.Add (formsVideoPlayer, 0, 0);
			// Added without a row or column, so it lands in cell 0,0 like the others.
			grid.Children.Add (newsfeedVideoOverlays);
			grid.Children.Add (newsfeedAnimatedSurface, 0, 0);
			grid.Children.Add (footer, 0, 0);
			grid.Children.Add (header, 0, 0);

			Content = grid;
		}

		void FormsVideoPlayer_CurrentStateChanged (object sender, StateChangedEventArgs e)
		{
			switch(e.NewAction)
			{
			case HyperMediaStateAction.None:
				break;
			case HyperMediaStateAction.PlayerWillStart:
				newsfeedVideoOverlays.FadeTo (0, 333);
				newsfeedVideoOverlays.IsEnabled = false;
				// Logs an AutoPlay hit on each PlayerWillStart event, whatever caused the start.
				betVM.RalviBex.LogHit (BetHitType.AutoPlay);
				HandleOnPlayerWillStart ();
				break; 
			case HyperMediaStateAction.PlayerDidStart:
				HandleOnPlayerDidStart ();
				break;
			case HyperMediaStateAction.PlayerProgress:
				HandleOnPlayerProgress ();
				break;
			case HyperMediaStateAction.PlayerCompleted:
				HandleOnPlayerCompleted ();
				break;
			case HyperMediaStateAction.PlayerPlayedToEnd:
				betVM.RalviBex.LogHit (BetHitType.PlayedToEnd);


				HandleOnPlayerPlayedToEnd ();
				break;
			case HyperMediaStateAction.PlayStatusChanged:
				// Only moves into or out of Playing count. For example, Playing to Idle compares
				// true with false and sets Play to false, while a change between two states other
				// than Playing compares false with false and is skipped.
				bool hasChanged = (e.OldState == HyperMediaPlayerState.Playing) != (e.NewState == HyperMediaPlayerState.Playing);
				if (hasChanged) {
					HandleOnPlayStatusChange (e.NewState == HyperMediaPlayerState.Playing);
				}
				break;
			}

		}
			
		private void HandleOnPlayStatusChange(bool play)
		{
			if (this.betVM == null) {

			}
			if (this.betVM.NewsfeedItem == null) {

			}
			// Mirrors the player's playing state onto the bound item.
			this.betVM.NewsfeedItem.Play = play;
		}

		private void HandleOnPlayerWillStart()
		{
		}

		private void HandleOnPlayerDidStart()
		{
		}

		private void HandleOnPlayerProgress()
		{
		}


		private void HandleOnPlayerCompleted()
		{
		}

		private void HandleOnPlayerPlayedToEnd()
		{
			// The overlay becomes visible and tappable again before it fades in over 333 ms.
			newsfeedVideoOverlays.IsVisible = true;
			newsfeedVideoOverlays.IsEnabled = true;

			newsfeedVideoOverlays.FadeTo (1, 333, Easing.SinOut);

			// The bet's layer takes over after the segment: the vote, or the reminder of it.
			betVM.NewsfeedItem.HandleSegmentCompleted ();
		}

		private void StartStopPlayer()
		{
			// Only an Idle player is started; every other state leads to Pause.
			if (formsVideoPlayer.CurrentPlayerState != HyperMediaPlayerState.Idle) {
				formsVideoPlayer.Pause ();
			} else {
				formsVideoPlayer.Play ();
			}
		}

		public void Disappearing()
		{
			// Clearing the recognizers lets the next Appearing add exactly one tap gesture.
			formsVideoPlayer.Stop();
			formsVideoPlayer.GestureRecognizers.Clear ();

		}

		/// <summary>
		/// After this formsVideoPlayer is null, so Disappearing and StartStopPlayer would throw; a
		/// later binding change binds nothing.
		/// </summary>
		public void HackDisappearing()
		{
			if (formsVideoPlayer != null) {
				// The state handler is removed before the player reference is dropped, so later
				// player events no longer reach this view.
				formsVideoPlayer.CurrentStateChanged -= FormsVideoPlayer_CurrentStateChanged;
				Grid grid = Content as Grid;
				// The grid's children are cleared before Content is set to null, which detaches
				// the player, overlay, header and footer from the layout.
				grid.Children.Clear ();

				Content = null;
				formsVideoPlayer = null;


			}
		}
	}
}
