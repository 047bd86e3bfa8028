/*
 * A square video view that stacks a HyperMediaPlayer, a dimmed play-icon overlay and a transparent
 * tap layer in one grid cell. Tapping toggles play and pause, and player state changes fade the
 * overlay out when playback is about to start and back in when it completes or plays to end;
 * playing to end also raises OnPlayerPlayedToEnd. Assigning VideoContent converts it to a playlist
 * item and hands it to the player. Hosts call Appearing to attach the tap gesture and Disappearing
 * to stop playback and detach it, while HackDisappearing unhooks the state handler and discards
 * the player and layout.
 */
using System;
using Xamarin.Forms;
using NorneRix.DataObjects;
using NorneRix.Communication;
using NorneRix.Framework;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NORDEMEX.SDK.Mobile.Shared.Controls;


namespace NorneRix.App
{
	public class StyledVideoPlayerControl : ContentView
	{
		#region nordemex Video Player
		HyperMediaPlayer formsVideoPlayer;
		ContentView     feedOverlay;
		ContentView     tapOverlay;
		/// <summary>
		/// Fade generation counter: each fade captures the incremented value, so a newer fade makes
		/// any older fade loop exit early.
		/// </summary>
		int uninqueFade = 0;
		#endregion
		
		public event EventHandler<VideoRecorderEventArgs> OnPlayerPlayedToEnd;
	
		public static readonly BindableProperty VideoContentProperty = BindableProperty.Create<StyledVideoPlayerControl, Content>(
			p => p.VideoContent, null);
		
		public Content VideoContent
		{
			get { return this.GetValue<Content> (VideoContentProperty); }
			set { 
				base.SetValue(VideoContentProperty, value); 
				if (formsVideoPlayer != null)
				{
                    formsVideoPlayer.CurrentItem = value.ToNORDEMEXPlayListItem(false);
				}
			}
		}
		/// <summary>
		/// Bindings set the value through SetValue and skip the property setter, so this override
		/// is what updates the player in that case.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName == VideoContentProperty.PropertyName)
			{
				if (formsVideoPlayer != null)
				{
                    formsVideoPlayer.CurrentItem = VideoContent.ToNORDEMEXPlayListItem(false);
				}
			}
		}
		
		/// <summary>
		/// The size requests are set before SetUpView because it copies them into the player and
		/// the tap layer.
		/// </summary>
		public StyledVideoPlayerControl (double videoSize) : base()
		{
			BackgroundColor = Color.Transparent;
			HeightRequest = videoSize;
			WidthRequest = videoSize;

			SetUpView ();
		}
		public void StartPlayback()
		{
			if (formsVideoPlayer != null)
			{
                formsVideoPlayer.Play();
			}
		}
		
		void StopPlayback()
		{
			if (formsVideoPlayer != null)
			{
                formsVideoPlayer.Stop();
			}
		}

		
		public void Appearing()
		{
			// The appearing is called on Android from the OnStart() activity lifecyle hook so you 
			// need to make sure just the first time the appearing is called that you don't add
			// double gestures, so bail out if these already exist
			if (tapOverlay.GestureRecognizers.Count == 0)
			{
                TapGestureRecognizer t = new TapGestureRecognizer() { Command = new Command(StartStopPlayer), };
				tapOverlay.GestureRecognizers.Add(t);
			}
		}
		
		public void SetUpView()
		{
			// Builds the view only while there is no player, so calling it again is a no-op until
			// HackDisappearing clears the player.
			if (formsVideoPlayer == null)
			{
                formsVideoPlayer = new HyperMediaPlayer()
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					WidthRequest = WidthRequest,
					HeightRequest = HeightRequest,
					CurrentItem = VideoContent.ToNORDEMEXPlayListItem(false),
                    VideoAspect = HyperMediaVideoAspect.AspectFill,
				};
				
				Grid videoLayoutGrid = new Grid() {
					ColumnSpacing = 0,
					RowSpacing = 0,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					
				};
				
				feedOverlay = new ContentView()
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromRgba(0, 0, 0, 85),
					Content = new Image() { Source = ResourceHelper.GetImageName("large", "play", ".png"),
						VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center},
				};

				tapOverlay = new ContentView()
				{
					WidthRequest = WidthRequest,
					HeightRequest = HeightRequest,
				};
				
				// Later children draw above earlier ones, so the tap layer sits on top to catch
				// taps and the play overlay covers the video.
				videoLayoutGrid.Children.Add(formsVideoPlayer, 0, 0);
				videoLayoutGrid.Children.Add(feedOverlay, 0, 0);
				videoLayoutGrid.Children.Add(tapOverlay, 0, 0);
				
				this.Content = videoLayoutGrid;

                formsVideoPlayer.CurrentStateChanged += FormsVideoPlayer_CurrentStateChanged;
                // Hooked only to the state-change event for behaviour; position updates are
                // ignored.
                formsVideoPlayer.PositionChanged += (sender, e) =>{ /* no action */ };
			}
		}

        /// <summary>
        /// Maps player state actions to the handlers below; None and PlayStatusChanged need no
        /// response.
        /// </summary>
        void FormsVideoPlayer_CurrentStateChanged(object sender, StateChangedEventArgs e)
        {
            switch (e.NewAction)
            {
                case HyperMediaStateAction.None:
                    {
                        break;
                    }
                case HyperMediaStateAction.PlayerWillStart:
                    {
                        HandleOnPlayerWillStart();
                        break;
                    }
                case HyperMediaStateAction.PlayerDidStart:
                    {
                        HandleOnPlayerDidStart();
                        break;
                    }
                case HyperMediaStateAction.PlayerProgress:
                    {
                        HandleOnPlayerProgress();
                        break;
                    }
                case HyperMediaStateAction.PlayerCompleted:
                    {
                        HandleOnPlayerCompleted();
                        break;
                    }
                case HyperMediaStateAction.PlayerPlayedToEnd:
                    {
                        HandleOnPlayerPlayedToEnd();
                        break;
                    }
                case HyperMediaStateAction.PlayStatusChanged:
                    {
                        break;
                    }
            }
        }


		// possible event in SDK optional 
		void HandleOnPlayerWillStart()
		{
			FadeFeedOverlayTo(0, 125);
		}
		void HandleOnPlayerDidStart()
		{
			/* no action */
		}
		/// <summary>
		/// Steps opacity toward the target every 16 ms. For example, fading from 1 to 0 over 125 ms
		/// gives 7.8125 cycles, a 16 ms delay and a change of -0.128. The loop runs 7 times,
		/// reaching about 0.104, and then the final assignment snaps it to 0.
		/// </summary>
		void FadeFeedOverlayTo(double value, double timeMS)
		{
			double cycles = timeMS / 16;

			double curValue = feedOverlay.Opacity;
			// figure out how many ms before we need to do the next 1/16 incremental opacity change
			int cycleDelay = (int)(timeMS / cycles);
			// find out how much to change the value by for each cycle
			double change = (value - curValue) / cycles;

			int thisUniqueFade = ++uninqueFade;

			// Opacity must change on the UI thread, and the async lambda lets Task.Delay pace the
			// steps without blocking it.
			Device.BeginInvokeOnMainThread(async () =>
			{

				while (--cycles >= 0)
				{
					curValue += change;
					feedOverlay.Opacity = curValue;
					
					await Task.Delay(cycleDelay);

					// if another process began while we were waiting, then
					// bail out
					if (thisUniqueFade != uninqueFade)
						return;
				}

				// if no other process (ie fade in --> out && out --> in) then do 
				// a final check to ensure we are set to our desired value
				feedOverlay.Opacity = value;
				
			});
		}
		void HandleOnPlayerProgress()
		{
			/* no action */
		}
		void HandleOnPlayerCompleted()
		{
			FadeFeedOverlayTo(1, 125);
		}
		void HandleOnPlayerPlayedToEnd()
		{
			FadeFeedOverlayTo(1, 125);
			// Subscribers receive null event arguments, not a populated VideoRecorderEventArgs.
			if (OnPlayerPlayedToEnd != null)
				OnPlayerPlayedToEnd(this, null);
		}
		
		/// <summary>
		/// Any state other than Playing, such as paused or stopped, resumes with Play.
		/// </summary>
		void StartStopPlayer()
		{
            if (formsVideoPlayer.CurrentPlayerState == HyperMediaPlayerState.Playing)
			{
                formsVideoPlayer.Pause();
			}
			else
			{
                formsVideoPlayer.Play();
			}
		}
		
		public void Disappearing()
		{
            formsVideoPlayer.Stop();

			// Clearing the recognizers lets the next Appearing call add exactly one tap gesture
			// again.
			tapOverlay.GestureRecognizers.Clear();
		}
		
		/// <summary>
		/// Once this runs the player is null, so StartPlayback and StopPlayback do nothing, and a
		/// later SetUpView call builds a fresh player and layout.
		/// </summary>
		public void HackDisappearing()
		{
			// bascially we need to unhook out event handlers
			if (formsVideoPlayer != null)
			{
                formsVideoPlayer.CurrentStateChanged -= FormsVideoPlayer_CurrentStateChanged;

				Grid g = Content as Grid;
				g.Children.Clear();
				Content = null;
				formsVideoPlayer = null;
			}
		}
	}
}
