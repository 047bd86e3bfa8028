/*
 * A square video cell for a BetVM newsfeed item that stacks a thumbnail, the media player, a
 * play-icon overlay, a tap-capture layer, end-of-video action overlays, a header and a footer in
 * one grid cell. Binding a BetVM subscribes to the player's state events and the item's
 * PropertyChanged, then pushes the item's content into the bindable VideoContent, whose change
 * handler loads the player item and the thumbnail. Player state events drive the overlays: start
 * fades the play icon out, completion fades it back, and playing to the end reveals action
 * overlays whose replay button restarts from zero. A context that is not a BetVM unhooks both
 * handlers, stops playback and clears the content and the header and footer contexts.
 */
using ModernHttpClient;
using NORDEMEX.SDK.Mobile.Shared;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using NORDEMEX.Tools;
using NorneRix.Framework;

using System;
using System.Linq;
using Xamarin.Forms;
using NorneRix.DataObjects;
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.Infrastructure.HyperMedia.Videos;
using Xamarin.Forms.Platform.Android;

namespace NorneRix.App
{
	public class ChallangeItemPlayer : ContentView
	{
		NORDEMEX.SDK.Mobile.Shared.Controls.HyperMediaPlayer formsVideoPlayer;
		ContentView feedOverlay;
		ContentView tapOverlay;
		NewsfeedVideoOverlays newsfeedVideoOverlays;
		BetVM betVM;
		Image videoThumbnail;
		NewsfeedFooter footer;
		NewsfeedHeader header;
		Grid grid;

		/// <summary>
		/// Defaults to null and is OneWay; every change, including one made through the
		/// VideoContent setter, is acted on in OnPropertyChanged.
		/// </summary>
		public static readonly new BindableProperty VideoContentProperty =
			BindableProperty.Create<ChallangeItemPlayer, Content>(p => p.VideoContent, null, BindingMode.OneWay);

		/// <summary>
		/// Width and height are both set to videoSize before SetUpView, because SetUpView copies
		/// WidthRequest and HeightRequest onto every layer it builds.
		/// </summary>
		public ChallangeItemPlayer(double videoSize)
		{
			BackgroundColor = Color.Transparent;

			BackgroundColor = AppMasterStyle.LightBackgroundColor;
			HeightRequest = videoSize;
			WidthRequest = videoSize;
				
			SetUpView(videoSize);
		}

		/// <summary>
		/// The setter assigns the player's CurrentItem itself, and the SetValue call also triggers
		/// OnPropertyChanged, which assigns it again and loads the thumbnail.
		/// </summary>
		Content VideoContent
		{
			get
			{
				return this.GetValue<Content>(VideoContentProperty);
			}
			set
			{
				SetValue(VideoContentProperty, value);

				if (formsVideoPlayer != null)
					formsVideoPlayer.CurrentItem = value.ToNORDEMEXPlayListItem ();
			}
		}

		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);

			// Null content clears the player item and the thumbnail and returns; otherwise the
			// thumbnail is loaded from ThumbnailUrl with a cache that never expires, and the Uri
			// constructor throws if that URL is null or not absolute.
			if (propertyName == VideoContentProperty.PropertyName) {

				if (VideoContent == null) {
					if (formsVideoPlayer != null)
						formsVideoPlayer.CurrentItem = null;
					
					videoThumbnail.Source = null;
					return;
				}

				if (formsVideoPlayer != null)
					formsVideoPlayer.CurrentItem = VideoContent.ToNORDEMEXPlayListItem ();
				
				videoThumbnail.Source = new UriImageSource()
				{
					Uri = new Uri(VideoContent.ThumbnailUrl),
					CachingEnabled = true,
					CacheValidity = TimeSpan.MaxValue
				};
			}
		}

		void StartPlayback()
		{
			if (formsVideoPlayer != null)
				formsVideoPlayer.Play();
		}

		void StopPlayback()
		{
			if (formsVideoPlayer != null)
				formsVideoPlayer.Stop();
		}

		protected override void OnBindingContextChanged()
		{
			// detach event from the current BindingContext; a context of another type is one that
			// the cell hands on to another player
			if (!(BindingContext is BetVM))
			{
				formsVideoPlayer.CurrentStateChanged -= FormsVideoPlayer_CurrentStateChanged;
				betVM.NewsfeedItem.PropertyChanged -= BetVM_NewsfeedItem_PropertyChanged;

				formsVideoPlayer.Stop();

				VideoContent = null;
				header.BindingContext = null;
				footer.BindingContext = null;

				base.OnBindingContextChanged();

				return;
			}
			
			// The old item's handler is removed before betVM is replaced, so an earlier item can
			// no longer push its content into this player.
			if (betVM != null)
				betVM.NewsfeedItem.PropertyChanged -= BetVM_NewsfeedItem_PropertyChanged;

			betVM = BindingContext as BetVM;

			if (betVM == null)
				throw new ArgumentException("ChallangeItemPlayer only supports BetVM");

			// Removing before adding keeps exactly one subscription when the player is rebound
			// several times to BetVM contexts.
			formsVideoPlayer.CurrentStateChanged -= FormsVideoPlayer_CurrentStateChanged;
			formsVideoPlayer.CurrentStateChanged += FormsVideoPlayer_CurrentStateChanged;

			betVM.NewsfeedItem.PropertyChanged -= BetVM_NewsfeedItem_PropertyChanged;
			betVM.NewsfeedItem.PropertyChanged += BetVM_NewsfeedItem_PropertyChanged;
			
			VideoContent = betVM.NewsfeedItem.ContentVM.Content;

			header.BindingContext = betVM;
			footer.BindingContext = betVM;
			newsfeedVideoOverlays.BindingContext = betVM;
			
			Appearing();
			base.OnBindingContextChanged();
		}

		void BetVM_NewsfeedItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only a replaced ContentVM reloads the video; other property changes on the item are
			// ignored.
			if (e.PropertyName == "ContentVM")
			{
				VideoContent = betVM.NewsfeedItem.ContentVM.Content;
			}
		}

		/// <summary>
		/// The empty-collection check stops rebinding from stacking recognizers; Disappearing
		/// clears them, so the next Appearing adds one again.
		/// </summary>
		public void Appearing()
		{
			if (tapOverlay.GestureRecognizers.Count == 0)
			{
				var gestureRecognizer = new TapGestureRecognizer()
				{
					Command = new Command(StartStopPlayer),
				};
				tapOverlay.GestureRecognizers.Add(gestureRecognizer);
			}
		}
		
		/// <summary>
		/// Builds the view only once, guarded by the null player; at construction VideoContent is
		/// still null, so the real item arrives when a BetVM is bound.
		/// </summary>
		void SetUpView(double videoSize)
		{
			if (formsVideoPlayer == null)
			{
				formsVideoPlayer = new NORDEMEX.SDK.Mobile.Shared.Controls.HyperMediaPlayer()
				{
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					WidthRequest = WidthRequest,
					HeightRequest = HeightRequest,
					CurrentItem = VideoContent.ToNORDEMEXPlayListItem(),
					VideoAspect = HyperMediaVideoAspect.Fill
				};
				
				if (newsfeedVideoOverlays == null)
				{
					newsfeedVideoOverlays = new NewsfeedVideoOverlays()
					{
						WidthRequest = WidthRequest,
						HeightRequest = HeightRequest,
						TopLeftText	 = "View\nResponses",
						TopRightText = "Post\nResponse",
						BottomLeftText  = "Replay\nVideo",
						BottomRightText = "Share",
					};

					// Replay hides and disables the action overlays, logs a Replayed hit on the
					// betVM current at click time, seeks to zero and plays.
					newsfeedVideoOverlays.BottomLeftClickedAction = new Command((obj) =>
					{
						newsfeedVideoOverlays.FadeTo(0, 333);
						newsfeedVideoOverlays.IsEnabled = false;
						betVM.RalviBex.LogHit(BetHitType.Replayed);
						formsVideoPlayer.SeekTo (TimeSpan.FromSeconds (0));
						formsVideoPlayer.Play ();
					});

				}

				grid = new Grid()
				{
					ColumnSpacing = 0.0d,
					RowSpacing = 0.0d,
					
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					WidthRequest = WidthRequest,
					HeightRequest = HeightRequest,
				};
				
				feedOverlay = new ContentView()
				{
					Content = new Image()
					{
						Source = ResourceHelper.GetImageName("channeldetailview", "play_icon", ".png"),
						VerticalOptions = LayoutOptions.Center,
						HorizontalOptions = LayoutOptions.Center
					},

					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromRgba(0.0, 0.0, 0.0, 0.1)
				};

				// The action overlays start hidden, with a zero-length fade to 0, disabled and
				// invisible; HandleOnPlayerPlayedToEnd reverses all three.
				newsfeedVideoOverlays.FadeTo(0, 0, Easing.SinInOut);
				newsfeedVideoOverlays.IsEnabled = false;
				newsfeedVideoOverlays.IsVisible = false;

				tapOverlay = new ContentView()
				{
					WidthRequest = WidthRequest,
					HeightRequest = HeightRequest
				};
				
				if (header == null)
					header = new NewsfeedHeader();

				header.VerticalOptions = LayoutOptions.Start;

				if (footer == null)
					footer = new NewsfeedFooter(false);

				footer.VerticalOptions = LayoutOptions.End;

				videoThumbnail = new Image ()
				{
						WidthRequest = WidthRequest,
						HeightRequest = HeightRequest
				};
					
				// All layers share cell (0,0), and each one added later is drawn above the earlier
				// ones, so the tap layer covers the player and play icon while the action
				// overlays, header and footer sit above the tap layer.
				grid.Children.Add(videoThumbnail, 0, 0);
				grid.Children.Add(formsVideoPlayer, 0, 0);
				grid.Children.Add(feedOverlay, 0, 0);
				grid.Children.Add(tapOverlay, 0, 0);
				grid.Children.Add(newsfeedVideoOverlays, 0, 0);
				grid.Children.Add(header, 0, 0);
				grid.Children.Add(footer, 0, 0);

				Content = grid;
			}
		}
		
		void FormsVideoPlayer_CurrentStateChanged(object sender, StateChangedEventArgs e)
		{
			switch (e.NewAction)
			{
				case HyperMediaStateAction.None:
					
					break;

				case HyperMediaStateAction.PlayerWillStart:

					newsfeedVideoOverlays.FadeTo(0, 333);
					newsfeedVideoOverlays.IsEnabled = false;

					betVM.RalviBex.LogHit(BetHitType.AutoPlay);

					HandleOnPlayerWillStart();

					break;

				case HyperMediaStateAction.PlayerDidStart:

					HandleOnPlayerDidStart();

					break;

				case HyperMediaStateAction.PlayerProgress:
					HandleOnPlayerProgress();


					break;

				case HyperMediaStateAction.PlayerCompleted:
					HandleOnPlayerCompleted();

					break;
					
				case HyperMediaStateAction.PlayerPlayedToEnd:
					HandleOnPlayerPlayedToEnd();

					break;

				case HyperMediaStateAction.PlayStatusChanged:

					// newPlay holds whether the old state was Playing and oldPlay whether the new
					// state is; for Paused to Playing they are false and true, so
					// HandleOnPlayStatusChange(true) runs.
					bool newPlay = e.OldState == HyperMediaPlayerState.Playing;
					bool oldPlay = e.NewState == HyperMediaPlayerState.Playing;

					if (newPlay != oldPlay)
						HandleOnPlayStatusChange(oldPlay);
					break;
			}
		}

		/// <summary>
		/// Stores the flag on NewsfeedItem.Play, then plays or pauses the player to match it.
		/// </summary>
		void HandleOnPlayStatusChange(bool play)
		{
			betVM.NewsfeedItem.Play = play;

			if (play) {
				formsVideoPlayer.Play ();
			} else {
				formsVideoPlayer.Pause ();
			}
		}

		void HandleOnPlayerWillStart()
		{
			// On first start the icon is made visible at opacity 0, so the 125 ms fade to 0 never
			// shows it at full opacity.
			if (!feedOverlay.IsVisible)
		    {
		        feedOverlay.Opacity = 0.0d;
     	        feedOverlay.IsVisible = true;
			}

		    FadeFeedOverlayTo(0.0d, 125.0d);
		}
		
		void HandleOnPlayerDidStart()
		{
		}

		void FadeFeedOverlayTo(double value, double timeMS)
		{
			// The millisecond value is cast to uint, so fractions are dropped: 125.0 becomes 125.
			feedOverlay.FadeTo(value, (uint)timeMS);
		}

		void HandleOnPlayerProgress()
		{
		}

		void HandleOnPlayerCompleted()
		{
			// Completion brings the play icon back to full opacity over 125 ms and pauses.
			FadeFeedOverlayTo(1.0d, 125.0d);
			formsVideoPlayer.Pause();
		}

		void HandleOnPlayerPlayedToEnd()
		{
			// Playing to the end shows, enables and fades in the action overlays over 333 ms,
			// hides the play icon and pauses.
			newsfeedVideoOverlays.IsVisible = true;
			newsfeedVideoOverlays.IsEnabled = true;						
			newsfeedVideoOverlays.FadeTo(1, 333, Easing.SinOut);
			feedOverlay.IsVisible = false;
			formsVideoPlayer.Pause();
		}
		
		void StartStopPlayer()
		{
			// A tap pauses only when the state is Playing; any other state starts playback.
			if (formsVideoPlayer.CurrentPlayerState == HyperMediaPlayerState.Playing)
				formsVideoPlayer.Pause();
			else
				formsVideoPlayer.Play();
		}

		public void Disappearing()
		{
			// Stops playback and removes the tap recognizer, so taps do nothing until Appearing
			// runs again.
			formsVideoPlayer.Stop();

			tapOverlay.GestureRecognizers.Clear();
		}
	}
}
