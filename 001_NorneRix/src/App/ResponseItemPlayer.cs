/*
 * Hosts a square feed cell that plays one video from a bound ContentViewModel, with a cached
 * thumbnail beneath the player and overlays stacked above it. Binding a view model attaches the
 * player's state handler, loads the content's playlist item and thumbnail, and wires a
 * tap-to-toggle recognizer. Player state events drive the overlays: a start fades the play-icon
 * overlay out, and playing to the end pauses and shows a four-button overlay whose replay button
 * restarts from zero. Each autoplay, replay and completed play is logged as a hit on the view
 * model, and Disappearing stops playback and removes the tap handler until Appearing runs again.
 */
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using NorneRix.DataObjects;
using NorneRix.Framework;
using System;
using System.Diagnostics;
using System.Reflection.Emit;
using Xamarin.Forms;

namespace NorneRix.App
{
    public class ResponseItemPlayer : ContentView
    {
        /// <summary>
        /// Changes to this property reach OnPropertyChanged, which swaps the player item and the
        /// thumbnail, or clears both when the value is null.
        /// </summary>
        public static readonly BindableProperty VideoContentProperty = BindableProperty.Create<ResponseItemPlayer, Content>(
            p => p.VideoContent, null);

        HyperMediaPlayer formsVideoPlayer;

        NewsfeedVideoOverlays newsfeedVideoOverlays;

        ContentView feedOverlay;

        ContentView tapOverlay;

        ContentViewModel contentVM;

        Image videoThumbnail;

        NewsfeedFooter footer;

        NewsfeedHeader header;

        Grid grid;

        /// <summary>
        /// Width and height are both set to videoSize before SetUpView, because SetUpView copies
        /// these requests onto the player, grid and overlays; reversing the order would size the
        /// children without them.
        /// </summary>
        public ResponseItemPlayer (double videoSize)
        {
            BackgroundColor = Color.Transparent;
            // This second assignment replaces the transparent colour set just above.
            BackgroundColor = AppMasterStyle.LightBackgroundColor;
            HeightRequest = videoSize;
            WidthRequest = videoSize;

            SetUpView (videoSize);
        }

        Content VideoContent
        {
            get { return this.GetValue<Content> (VideoContentProperty); }
            set 
            {
                SetValue (VideoContentProperty, value);
                if (formsVideoPlayer != null) {
                   // The setter updates the player directly as well as through SetValue, so the
                   // item is also pushed when the value is unchanged and no property change is
                   // raised.
                   formsVideoPlayer.CurrentItem = value.ToNORDEMEXPlayListItem(false);
                }
            }
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged (propertyName);

            if (propertyName == VideoContentProperty.PropertyName) {
                if (VideoContent == null) {
                   
                    if (formsVideoPlayer != null) {
                        formsVideoPlayer.Stop ();
                        formsVideoPlayer.CurrentItem = new PlaylistItem ();
                    }
                    // With no content, the stopped player gets an empty playlist item and the
                    // thumbnail is cleared, so a recycled cell shows nothing from its previous
                    // video.
                    videoThumbnail.Source = null;
                    return;
                }

                if (formsVideoPlayer != null) {
                    formsVideoPlayer.CurrentItem = VideoContent.ToNORDEMEXPlayListItem (false);
                }

                // Cleared first so that content without a ThumbnailUrl does not keep the previous
                // item's picture.
                videoThumbnail.Source = null;

                if (VideoContent.ThumbnailUrl != null)
                {
                    // A CacheValidity of TimeSpan.MaxValue means a cached thumbnail is never
                    // treated as expired, so it is downloaded once per URL.
                    videoThumbnail.Source = new UriImageSource() { Uri = new Uri(VideoContent.ThumbnailUrl),
                                                                   CachingEnabled = true, CacheValidity = TimeSpan.MaxValue };
                }
            }
        }

        private void StartPlayback()
        {
            if (formsVideoPlayer != null) {
                formsVideoPlayer.Play ();
            }
        }

        private void StopPlayback()
        {
            if (formsVideoPlayer != null) {
                formsVideoPlayer.Stop ();
            }
        }

        protected override void OnBindingContextChanged ()
        {
            // A null context, or one of another type that the cell hands on to another player,
            // means the cell is being released. The state handler is detached first so a stopping
            // or unloading player cannot log hits against the old view model.
            if (!(BindingContext is ContentViewModel)) {
                formsVideoPlayer.CurrentStateChanged -= FormsVideoPlayer_CurrentStateChanged;
                formsVideoPlayer.Stop ();
                VideoContent = null;
                header.BindingContext = null;
                footer.BindingContext = null;
                base.OnBindingContextChanged ();
                return;
            }

            contentVM = BindingContext as ContentViewModel;

            if (contentVM == null) {
                // Fails loudly instead of leaving contentVM null, because the state handler and
                // the replay command call it without a null check.
                throw new ArgumentException ("ResponseItemPlayer only supports ContentViewModel");
            }

            // Removing before adding keeps exactly one subscription, even when the binding context
            // is set to a view model several times.
            formsVideoPlayer.CurrentStateChanged -= FormsVideoPlayer_CurrentStateChanged;
            formsVideoPlayer.CurrentStateChanged += FormsVideoPlayer_CurrentStateChanged;

            VideoContent = contentVM.Content;
            header.BindingContext = contentVM;
            footer.BindingContext = contentVM;
            newsfeedVideoOverlays.BindingContext = contentVM;

            // Called on every bind, so a cell whose recognizer was cleared by Disappearing gets
            // tap handling back.
            Appearing ();

            base.OnBindingContextChanged ();
        }

        public void Appearing()
        {
            // The count check makes repeated calls add only one recognizer, so a tap toggles
            // playback once rather than once per bind.
            if (tapOverlay.GestureRecognizers.Count == 0) {
                var tgr = new TapGestureRecognizer() { 
                    Command = new Command(StartStopPlayer)
                };

                tapOverlay.GestureRecognizers.Add(tgr);
            }
        }

        void SetUpView(double videoSize)
        {
            // setup the main player item
            if (formsVideoPlayer == null) {
                formsVideoPlayer = new HyperMediaPlayer () {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = WidthRequest,
                    HeightRequest = HeightRequest,
                    CurrentItem = VideoContent.ToNORDEMEXPlayListItem(false),
                    VideoAspect = HyperMediaVideoAspect.AspectFit
                };

                if (newsfeedVideoOverlays == null) {
                    newsfeedVideoOverlays = new NewsfeedVideoOverlays () {
                        WidthRequest = WidthRequest,
                        HeightRequest = HeightRequest,
                        TopLeftText = "View\nResponses",
                        TopRightText = "Send Video\nMessage",
                        BottomLeftText = "Replay\nVideo",
                        BottomRightText = "Share"
                    };

                    // Hides and disables the end-of-video overlay, logs a replay hit, then seeks
                    // to zero and plays, so the video restarts from the beginning instead of
                    // resuming at the end.
                    newsfeedVideoOverlays.BottomLeftClickedAction = new Command ((obj) => 
                        {                     
                            newsfeedVideoOverlays.FadeTo(0, 333);
                            newsfeedVideoOverlays.IsEnabled = false;

                            contentVM.LogHit(BetResponseHitType.Replayed);

                            formsVideoPlayer.SeekTo(TimeSpan.FromSeconds(0));
                            formsVideoPlayer.Play();
                        });
                }

                grid = new Grid () {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = WidthRequest,
                    HeightRequest = HeightRequest,
                };

                feedOverlay = new ContentView () {
                    Content = grid
                };

                feedOverlay.HorizontalOptions = LayoutOptions.FillAndExpand;
                feedOverlay.VerticalOptions = LayoutOptions.FillAndExpand;
                feedOverlay.BackgroundColor = Color.FromRgba(0, 0, 0, .1);

                // This image replaces the grid as feedOverlay's content, so the grid ends up only
                // as this view's Content and feedOverlay shows just the play icon on a 10% black
                // tint.
                feedOverlay.Content = new Image () {
                    Source = ResourceHelper.GetImageName("channeldetailview", "play_icon", ".png"),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };

                // A zero-length fade sets opacity to 0 at once; with the overlay also disabled and
                // invisible, it starts hidden until a video plays to its end.
                newsfeedVideoOverlays.FadeTo (0, 0, Easing.SinInOut);
                newsfeedVideoOverlays.IsEnabled = false;
                newsfeedVideoOverlays.IsVisible = false;

                tapOverlay = new ContentView () {
                    WidthRequest = WidthRequest,
                    HeightRequest = HeightRequest,
                };

                if (header == null) {
                    header = new NewsfeedHeader ();
                }
                header.VerticalOptions = LayoutOptions.Start;

                if (footer == null) {
                    footer = new NewsfeedFooter (true);
                }
                footer.VerticalOptions = LayoutOptions.End;

                videoThumbnail = new Image () {
                    WidthRequest = WidthRequest,
                    HeightRequest = HeightRequest,
                };

                // Every child shares cell 0,0 and later children draw above earlier ones: the
                // thumbnail shows through until the player renders, and the tap layer sits above
                // the player and play icon, with the button overlay, header and footer above it.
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

        void FormsVideoPlayer_CurrentStateChanged (object sender, NORDEMEX.SDK.Mobile.Shared.Controls.StateChangedEventArgs e)
        {
            // Each state action is dispatched to its handler; actions not listed here are ignored.
            var action = e.NewAction;

            switch (action) {
                case HyperMediaStateAction.None:
                    Debug.WriteLine("HyperMediaStateAction.FINISHED");
                    break;
                case HyperMediaStateAction.PlayerWillStart:
                    Debug.WriteLine("HyperMediaStateAction.NEW_ITEM_LOAD");
                    newsfeedVideoOverlays.FadeTo (0, 333);
                    newsfeedVideoOverlays.IsEnabled = false;

                    // Logged on every PlayerWillStart event, which is the only place an AutoPlay
                    // hit is recorded.
                    contentVM.LogHit (BetResponseHitType.AutoPlay);

                    HandleOnPlayerWillStart ();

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
                    contentVM.LogHit (BetResponseHitType.PlayedToEnd);
                    HandleOnPlayerPlayedToEnd();
                    break;
                case HyperMediaStateAction.PlayStatusChanged:
                    // Only a change into or out of Playing reaches the handler: for example, an
                    // old state of Playing with any other new state calls Pause, while a change
                    // between two non-playing states does nothing.
                    var oldPlaying = e.OldState == HyperMediaPlayerState.Playing;
                    var newPlaying = e.NewState == HyperMediaPlayerState.Playing;

                    if (oldPlaying != newPlaying) {
                        HandleOnPlayStatusChange (newPlaying);
                    }
                    break;
            }
        }

        void HandleOnPlayStatusChange (bool play)
        {
            if (play) {
                formsVideoPlayer.Play ();
            } else {
                formsVideoPlayer.Pause ();
            }
        }

        /// <summary>
        /// A feed overlay that PlayedToEnd made invisible is first set to zero opacity and then
        /// shown, so it reappears fully transparent without a flash and HandleOnPlayerCompleted can
        /// fade it back in.
        /// </summary>
        void HandleOnPlayerWillStart()
        {
            // Show the Feed Overlay (it will not have been showing if this is an auto-play video)
            if (!feedOverlay.IsVisible)
            {
                feedOverlay.Opacity = 0;
                feedOverlay.IsVisible = true;
            }

            // Now Fade the Feed Overlay Away - this is the usual starting behaviour like FB's autoplay videos
            FadeFeedOverlayTo(0, 125);
        }

        void HandleOnPlayerDidStart()
        {
        }

        /// <summary>
        /// The duration is cast to whole milliseconds, so 125 becomes a 125 ms fade with default
        /// easing.
        /// </summary>
        private void FadeFeedOverlayTo(double value, double timeMS)
        {
            feedOverlay.FadeTo(value, (uint)timeMS, null);
        }

        void HandleOnPlayerProgress()
        {
        }

        /// <summary>
        /// Fades the play icon back in over 125 ms and pauses, so the last frame stays under the
        /// icon.
        /// </summary>
        void HandleOnPlayerCompleted()
        {
            FadeFeedOverlayTo(1, 125);

            formsVideoPlayer.Pause ();
        }

        /// <summary>
        /// The button overlay is made visible and enabled before fading in over 333 ms, so its
        /// buttons respond during the fade; the play icon is hidden so it does not stack with them.
        /// </summary>
        void HandleOnPlayerPlayedToEnd()
        {
            newsfeedVideoOverlays.IsVisible = true;
            newsfeedVideoOverlays.IsEnabled = true;
            newsfeedVideoOverlays.FadeTo (1, 333, Easing.SinOut);
            feedOverlay.IsVisible = false;

            formsVideoPlayer.Pause ();
        }

        void StartStopPlayer()
        {
            // Any state other than Playing, including stopped or paused, is treated as not
            // playing, so a tap starts playback.
            if (formsVideoPlayer.CurrentPlayerState == HyperMediaPlayerState.Playing) {
                formsVideoPlayer.Pause ();
            } else {
                formsVideoPlayer.Play();
            }
        }

        /// <summary>
        /// Clears every recognizer on the tap layer, so taps do nothing until Appearing adds a new
        /// one.
        /// </summary>
        public void Disappearing()
        {
            formsVideoPlayer.Stop();
            tapOverlay.GestureRecognizers.Clear();
        }
    }
}
