/*
 * Shows one square inbox video reply as a single grid cell stacking a thumbnail, a media player, a
 * tinted pause overlay with a play icon, a tap-catching layer, end-of-video action buttons, and a
 * header and footer. The constructor builds the layout once through SetUpView. Binding a
 * VideoReplyViewModel then pushes its Content into the VideoContent property, whose change handler
 * loads the player item and a cached thumbnail. Player state events drive the fades between the
 * pause overlay and the action buttons. Appearing adds the play/pause tap handler and Disappearing
 * stops playback and removes it, so they are meant to be called in pairs as the cell scrolls in
 * and out.
 */
using System;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using NORDEMEX.SDK.Shared.Views;
using Xamarin.Forms;
using XLabs;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class InboxVideoCell : ContentView
	{
		private HyperMediaPlayer formsVideoPlayer;
		private NewsfeedVideoOverlays newsfeedVideoOverlays;
		private ContentView feedOverlay;
		private ContentView tapOverlay;
		private VideoReplyViewModel contentVM;
		private Xamarin.Forms.Image videoThumbnail;
		private NewsfeedFooter footer;
		private NewsfeedHeader header;
		private Grid grid;

		/// <summary>
		/// Width and height both become videoSize before SetUpView runs, and SetUpView copies these
		/// requests into each child, so the cell's size is fixed here.
		/// </summary>
		public InboxVideoCell (double videoSize)
		{
			BackgroundColor = Xamarin.Forms.Color.Transparent;
			BackgroundColor = AppMasterStyle.LightBackgroundColor;
			HeightRequest = videoSize;
			WidthRequest = videoSize;
			SetUpView (videoSize);
		}

		/// <summary>
		/// One-way with a null default; reactions to a new value live in OnPropertyChanged rather
		/// than in a property-changed callback.
		/// </summary>
		public static readonly BindableProperty VideoContentProperty = BindableProperty.Create<InboxVideoCell,NorneRix.DataObjects.Content> (p => p.VideoContent, null, BindingMode.OneWay, null, null, null, null, null);

		NorneRix.DataObjects.Content VideoContent 
		{
			get 
			{ 
				return this.GetValue<NorneRix.DataObjects.Content>(VideoContentProperty); 
			}
			set 
			{
				// SetValue raises OnPropertyChanged when the value changes, so the player item is
				// assigned both here and in that handler.
				SetValue (VideoContentProperty, value);
				if (formsVideoPlayer !=null) 
				{
					formsVideoPlayer.CurrentItem = value.ToNORDEMEXPlayListItem ();
				}
			}
		}

		protected override void OnPropertyChanged (string propertyName)
		{
			base.OnPropertyChanged (propertyName);

			// Only VideoContent changes are handled; every other property just goes to the base
			// class.
			if (propertyName == VideoContentProperty.PropertyName) 
			{
				// Null content stops the player and loads an empty PlaylistItem so the previous
				// video no longer plays, and blanks the thumbnail.
				if (this.VideoContent == null) 
				{
					if (formsVideoPlayer != null) 
					{
						formsVideoPlayer.Stop ();
						formsVideoPlayer.CurrentItem = new PlaylistItem();
					}
					videoThumbnail.Source = null;
					return;
				}
				if (formsVideoPlayer != null) 
				{
					formsVideoPlayer.CurrentItem = this.VideoContent.ToNORDEMEXPlayListItem ();
				}
				// Cleared first so a reused cell whose new content has no ThumbnailUrl does not
				// keep showing the previous item's image.
				videoThumbnail.Source = null;
				if (this.VideoContent.ThumbnailUrl != null) 
				{
					// A CacheValidity of TimeSpan.MaxValue keeps the downloaded thumbnail cached
					// without expiry; new Uri throws on a malformed URL string.
					videoThumbnail.Source = new UriImageSource () 
					{
						Uri = new Uri (this.VideoContent.ThumbnailUrl),
						CachingEnabled = true,
						CacheValidity = TimeSpan.MaxValue,
					};
				}
			}
		}

		private void StartPlayback()
		{
			if (formsVideoPlayer != null)
			{
				formsVideoPlayer.Play ();
			}
		}

		private void StopPlayback()
		{
			if (formsVideoPlayer != null)
			{
				formsVideoPlayer.Stop ();
			}
		}

		/// <summary>
		/// Null, or a context of another type that the cell hands on to another player, means the
		/// cell is being recycled or torn down: the player handler is detached and the content is
		/// cleared before the base call.
		/// </summary>
		protected override void OnBindingContextChanged ()
		{
			if (!(this.BindingContext is VideoReplyViewModel)) 
			{
				formsVideoPlayer.CurrentStateChanged -=FormsVideoPlayer_CurrentStateChanged;
				formsVideoPlayer.Stop ();
				this.VideoContent = null;
				header.BindingContext = null;
				footer.BindingContext = null;
				base.OnBindingContextChanged ();
				return;
			}

			contentVM = this.BindingContext as VideoReplyViewModel;
			if (contentVM == null)
			{
				throw new ArgumentException("ResponseItemPlayer only supports VideoReplyViewModel");
			}

			// Removing before adding leaves exactly one subscription, however many times the same
			// cell is rebound.
			formsVideoPlayer.CurrentStateChanged -=FormsVideoPlayer_CurrentStateChanged;
			formsVideoPlayer.CurrentStateChanged +=FormsVideoPlayer_CurrentStateChanged;

			this.VideoContent = contentVM.Content;

			header.BindingContext = contentVM;
			footer.BindingContext = contentVM;


			newsfeedVideoOverlays.BindingContext = contentVM;
			// Rebuilt on every bind so the Share button acts on the item currently shown.
			newsfeedVideoOverlays.BottomRightClickedAction = new Command(contentVM.ShareAction);

			// Re-adds the tap recognizer in case Disappearing removed it while the cell was off
			// screen.
			Appearing ();
			base.OnBindingContextChanged();
		}

		public void Appearing()
		{
			// The count check keeps one recognizer however often this runs; Disappearing empties
			// the list so the next call adds it again.
			if (tapOverlay.GestureRecognizers.Count == 0)
			{
				var singleFeedTapGestureRecognizer = new TapGestureRecognizer()
				{
					Command = new Command(this.StartStopPlayer),
				};
				tapOverlay.GestureRecognizers.Add(singleFeedTapGestureRecognizer);
			}
		}

		private void SetUpView(double videoSize)
		{
			// The null check on the player makes the whole build run once; later calls leave the
			// existing children in place.
			if (formsVideoPlayer == null)
			{
				formsVideoPlayer = new HyperMediaPlayer { 
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					WidthRequest = this.WidthRequest,
					HeightRequest=this.HeightRequest,
					CurrentItem = VideoContent.ToNORDEMEXPlayListItem(),
					VideoAspect = HyperMediaVideoAspect.Fill,
				};

				if (newsfeedVideoOverlays == null) 
				{
					newsfeedVideoOverlays = new NewsfeedVideoOverlays()
					{
						WidthRequest = this.WidthRequest, 
						HeightRequest = this.HeightRequest, 
						TopLeftText = "View\nResponses", 
						TopRightText = "Post\nResponse", 
						BottomLeftText = "Replay\nVideo",
						BottomRightText = "Share",
					};

					newsfeedVideoOverlays.BottomRightButtonIsEnabled = true;

					// Replay hides and disables the end-of-video buttons, seeks to zero and starts
					// playing again.
					newsfeedVideoOverlays.BottomLeftClickedAction = new Command((obj) =>
						{
							newsfeedVideoOverlays.FadeTo(0d, 333);
							newsfeedVideoOverlays.IsEnabled = false;
							formsVideoPlayer.SeekTo(TimeSpan.FromSeconds(0));
							formsVideoPlayer.Play();
						});
				}

				grid = new Grid 
				{ 
					ColumnSpacing = 0, 
					RowSpacing = 0,          
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					WidthRequest = this.WidthRequest, 
					HeightRequest=this.HeightRequest 
				};

				// Overlay image view for when  the video is paused
				feedOverlay = new ContentView 
				{ 
					Content = grid 
				};
				feedOverlay.HorizontalOptions = LayoutOptions.FillAndExpand;
				feedOverlay.VerticalOptions = LayoutOptions.FillAndExpand;
				feedOverlay.BackgroundColor = Xamarin.Forms.Color.FromRgba (0, 0, 0, 0.1);

				// This replaces the grid assigned just above, so feedOverlay ends up holding only
				// the centred play icon over a 10% black tint.
				feedOverlay.Content = 
					new Xamarin.Forms.Image() 
					{ 
						Source = ResourceHelper.GetImageName("channeldetailview","play_icon",".png"),  
						VerticalOptions = LayoutOptions.Center,
						HorizontalOptions = LayoutOptions.Center,
					};


				// A zero-length fade plus disabled and invisible keeps the action buttons hidden
				// and untappable until HandleOnPlayerPlayedToEnd shows them.
				newsfeedVideoOverlays.FadeTo(0d, 0, Easing.SinInOut);
				newsfeedVideoOverlays.IsEnabled = false;
				newsfeedVideoOverlays.IsVisible = false;

				// Transparent layer above the player and pause overlay; it receives the play/pause
				// tap recognizer that Appearing adds.
				this.tapOverlay = new ContentView()
				{
					WidthRequest=this.WidthRequest,
					HeightRequest=this.HeightRequest,
				};

				if (header == null) 
				{
					header = new NewsfeedHeader ();
				}
				header.VerticalOptions = LayoutOptions.Start;
				header.isInboxVideo = true;

				if (footer == null) 
				{
					footer = new NewsfeedFooter (true);
				}
				footer.VerticalOptions = LayoutOptions.End;
				footer.isInboxVideo = true;

				videoThumbnail = new Xamarin.Forms.Image (){WidthRequest=this.WidthRequest,HeightRequest=this.HeightRequest};

				// Every child shares cell (0,0), so later adds draw on top: thumbnail, player,
				// pause overlay, tap layer, action buttons, then header and footer pinned to the
				// top and bottom edges.
				grid.Children.Add (videoThumbnail, 0, 0);
				grid.Children.Add (formsVideoPlayer, 0, 0);
				grid.Children.Add (feedOverlay, 0, 0);
				grid.Children.Add (tapOverlay, 0, 0);
				grid.Children.Add (newsfeedVideoOverlays);
				grid.Children.Add (header, 0, 0);
				grid.Children.Add (footer, 0, 0);

				this.Content = grid;
			}
		}

		private void FormsVideoPlayer_CurrentStateChanged(object sender, StateChangedEventArgs e)
		{
			// Each player action maps to overlay changes; None and any action not listed do
			// nothing.
			switch (e.NewAction)
			{
				case HyperMediaStateAction.None:
					break;
				case HyperMediaStateAction.PlayerWillStart:
					{
						newsfeedVideoOverlays.FadeTo(0d, 333);
						newsfeedVideoOverlays.IsEnabled = false;
						this.HandleOnPlayerWillStart();
						break;
					}
				case HyperMediaStateAction.PlayerDidStart:
					{
						this.HandleOnPlayerDidStart();
						break;
					}
				case HyperMediaStateAction.PlayerProgress:
					{
						this.HandleOnPlayerProgress();
						break;
					}
				case HyperMediaStateAction.PlayerCompleted:
					{
						this.HandleOnPlayerCompleted();
						break;
					}
				case HyperMediaStateAction.PlayerPlayedToEnd:
					this.HandleOnPlayerPlayedToEnd();
					break;
				case HyperMediaStateAction.PlayStatusChanged:
					{
						// Acts only when the playing status flips, e.g. Playing to Paused calls
						// HandleOnPlayStatusChange(false), while Paused to Stopped does nothing.
						var wasPlaying = e.OldState == HyperMediaPlayerState.Playing;
						var shouldPlay = e.NewState == HyperMediaPlayerState.Playing;
						if (wasPlaying != shouldPlay)
						{
							this.HandleOnPlayStatusChange(shouldPlay);
						}
						break;
					}
			}
		}

		private void HandleOnPlayStatusChange(bool play)
		{
			if (play)
			{
				formsVideoPlayer.Play();
			}
			else
			{
				formsVideoPlayer.Pause();
			}
		}

		private void HandleOnPlayerWillStart()
		{
			// If HandleOnPlayerPlayedToEnd hid the overlay, it is made visible again at zero
			// opacity so a later completion can fade it back in.
			if (!this.feedOverlay.IsVisible)
			{
				this.feedOverlay.Opacity = 0;
				this.feedOverlay.IsVisible = true;
			}
			this.FadeFeedOverlayTo(0, 125);
		}

		private void HandleOnPlayerDidStart()
		{
		}

		private void FadeFeedOverlayTo(double value, double timeMS)
		{
			// FadeTo takes a uint duration, so fractional milliseconds are dropped by the cast.
			this.feedOverlay.FadeTo(value, (uint)timeMS);
		}

		private void HandleOnPlayerProgress()
		{
		}

		private void HandleOnPlayerCompleted()
		{
			// On completion the pause overlay with its play icon fades in over 125 ms and the
			// player pauses.
			this.FadeFeedOverlayTo(1, 125);
			formsVideoPlayer.Pause ();
		}

		private void HandleOnPlayerPlayedToEnd()
		{
			// At the end of the video the replay/share buttons fade in over 333 ms and the pause
			// overlay is hidden so the two do not overlap.
			newsfeedVideoOverlays.IsVisible = true;
			newsfeedVideoOverlays.IsEnabled = true;
			newsfeedVideoOverlays.FadeTo (1, 333, Easing.SinOut);
			feedOverlay.IsVisible = false;
			formsVideoPlayer.Pause();
		}

		private void StartStopPlayer()
		{
			// Any state other than Playing, such as paused or stopped, results in Play.
			if (formsVideoPlayer.CurrentPlayerState == HyperMediaPlayerState.Playing)
			{
				formsVideoPlayer.Pause();
			}
			else
			{
				formsVideoPlayer.Play();
			}
		}

		/// <summary>
		/// Stops the video and removes the tap recognizer; Appearing must run again before taps
		/// toggle playback.
		/// </summary>
		public void Disappearing()
		{
			formsVideoPlayer.Stop();
			tapOverlay.GestureRecognizers.Clear();
		}
	}
}
