/*
 * Builds a square camera view for recording a short, named video, with a record button, a gallery
 * picker, and flash and camera-flip controls. The constructor only shows a spinner.
 * EnableLiveVideoFeed builds the recorder and the layout, and DisableLiveVideoFeed tears them down
 * so the next enable builds them again. Taps call StartStopRecording, which refuses to run while
 * the name entry is blank, and progress events grow a bar and stop the take at MaxRecordDuration.
 * FinalizeVideo or a gallery pick sets the recorder's flags and shows the HUD, whose progress then
 * follows the recorder's conversion events.
 */
using System;
using System.Threading.Tasks;
using NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder;
using NorneRix.Framework;
using NORDEMEX.SDK.Mobile.Shared.Helpers;
using ResourceHelper = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper;
using Xamarin.Forms;
using Xamarin.Media;
using CameraDevice = NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder.CameraDevice;
using FormsVideoRecorder = NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder.FormsVideoRecorder;
using VideoRecorderEventArgs = NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder.VideoRecorderEventArgs;

namespace NorneRix.App.VideoRecorder
{
	public class StyledVideoRecorderControl : ContentView
	{
		/// <summary>
		/// Static, so the last chosen camera is shared by every instance and is what the next
		/// recorder built by GetNewVideoRecorder starts with.
		/// </summary>
		public static CameraDevice camera = CameraDevice.Rear;
		/// <summary>
		/// Sets the bar width, the automatic stop, and the gallery picker's length limit; a zero
		/// value turns off both the bar growth and the automatic stop.
		/// </summary>
		public TimeSpan MaxRecordDuration = TimeSpan.FromSeconds(30);
		/// <summary>
		/// When true, stopping a take shows the Finalize label instead of composing at once.
		/// </summary>
		public bool MultipleVideoRecorder;
		/// <summary>
		/// Static views, so every instance refers to the same switch; StartStopRecording reads its
		/// toggle when a take stops.
		/// </summary>
		readonly static Switch savetoCameraRollSwitch = new Switch { VerticalOptions = LayoutOptions.Center, IsToggled = false };
		readonly static Label saveMovieLabel = new Label { VerticalOptions = LayoutOptions.Center, TextColor = Color.FromRgb(45, 151, 223), Text = "Save to camera roll", FontSize = 20 };

		VideoThumbnailRenderer videoThumbnail = new VideoThumbnailRenderer();

		/// <summary>
		/// Handed to the recorder as its RecordingFilePath.
		/// </summary>
		string LocalId = string.Empty;

		/// <summary>
		/// Set to 0 by EnableLiveVideoFeed and to 1 on the automatic stop, so later progress events
		/// past the limit don't stop or finalize again.
		/// </summary>
		int recording;

		/// <summary>
		/// Receives the picker's result through a Command; on a platform other than iOS or Android
		/// neither action runs and the pick is ignored.
		/// </summary>
		void HandleVideoSelected(object pic)
		{
			Device.OnPlatform(iOS: () => VideosSelected(pic as MediaFile),
				Android: () => VideosSelected(pic as MediaFile));
		}

		Button TestRecorder { get; set; }
		FormsVideoRecorder videoRecorder;
		IHudService hud { get; set; }

		public Label feedOverlayTitle { get; protected set; }
		Label FinalizeVideoButton { get; set; }

		/// <summary>
		/// Builds a recorder sized to the control and wires its events to this control's handlers,
		/// first unhooking them from the current recorder so that one no longer drives this view.
		/// </summary>
		FormsVideoRecorder GetNewVideoRecorder()
		{
			FormsVideoRecorder tempRecorder = new FormsVideoRecorder
			{
				RecordingFilePath = LocalId,
				Camera = camera,
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
				WidthRequest = videoSizeRequest,
				HeightRequest = videoSizeRequest
			};

			if (videoRecorder != null)
			{
				videoRecorder.OnRecordingWillStart -= HandleOnRecordingWillStart;
				videoRecorder.OnRecordingProgress -= HandleOnRecordingProgress;
				videoRecorder.OnRecordingWillStop -= HandleOnRecordingWillStop;
				videoRecorder.OnRecordingCompleted -= HandleOnRecordingCompleted;
				videoRecorder.OnVideoConversionProgressChanged -= Vcr_OnVideoConversionProgressChanged;
			}

			tempRecorder.OnRecordingWillStart += HandleOnRecordingWillStart;
			tempRecorder.OnRecordingProgress += HandleOnRecordingProgress;
			tempRecorder.OnRecordingWillStop += HandleOnRecordingWillStop;
			tempRecorder.OnRecordingCompleted += HandleOnRecordingCompleted;
			tempRecorder.OnVideoConversionProgressChanged += Vcr_OnVideoConversionProgressChanged;
			return tempRecorder;
		}

		/// <summary>
		/// The recorder reports conversion as a percentage, which is scaled to the HUD's 0–1 range,
		/// e.g. 45 becomes 0.45.
		/// </summary>
		void Vcr_OnVideoConversionProgressChanged(object sender, int e)
		{
			hud.SetProgress((e / 100d), "Processing... ");
		}

		StackLayout ThumbnailLayuot { get; set; }

		public string UserPrompt = string.Empty;
		public bool enableScreen = true;
		double videoSizeRequest;

		Label feedOverlayDetail;
		/// <summary>
		/// Translucent layer over the feed: five star rows of 0.5, 1, 1, 1 and 0.5, with the prompt
		/// in row 1 and the video icon in row 2; it fades out while recording.
		/// </summary>
		Grid feedOverlay = new Grid
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			BackgroundColor = Color.FromRgba(0, 0, 0, .3333333333333333),
			RowDefinitions =
			{
				new RowDefinition {Height = new GridLength (.5f, GridUnitType.Star)},
				new RowDefinition {Height = new GridLength (1.0f, GridUnitType.Star)},
				new RowDefinition {Height = new GridLength (1.0f, GridUnitType.Star)},
				new RowDefinition {Height = new GridLength (1.0f, GridUnitType.Star)},
				new RowDefinition {Height = new GridLength (.5f, GridUnitType.Star)}
			},
			ColumnDefinitions =
			{
				new ColumnDefinition {Width = new GridLength (1.0f, GridUnitType.Star)}
			}
		};

		/// <summary>
		/// Tool row in a 1:2:1 ratio: gallery thumbnail, record button, then flash and flip icons.
		/// </summary>
		Grid ToolGrid = new Grid
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			ColumnDefinitions =
			{
				new ColumnDefinition {Width = new GridLength (1.0f, GridUnitType.Star)},
				new ColumnDefinition {Width = new GridLength (2.0f, GridUnitType.Star)},
				new ColumnDefinition {Width = new GridLength (1.0f, GridUnitType.Star)}
			}
		};

		BoxView progressBar = new BoxView
		{
			Color = Color.FromRgb(255, 193, 50),
			BackgroundColor = Color.Transparent,
			WidthRequest = 1,
			HeightRequest = 6,
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.End
		};

		/// <summary>
		/// Last bounds set by the progress handler, reused when recording stops.
		/// </summary>
		Rectangle progressBarBounds;
		public FormsEntry nameChallangeEntry = new FormsEntry
		{
			Placeholder = "Name your Challenge",
			HeightRequest = 40,
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.FillAndExpand,
			PlaceholderColor = Color.Gray,
			Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 18),
			PlaceholderFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 18),
			XAlign = TextAlignment.Center,
			HasBorder = true
		};

		StackLayout CameraButtons = new StackLayout
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			Orientation = StackOrientation.Horizontal,
			Padding = new Thickness(0, 0, 15, 0),
			Spacing = 30
		};

		Image flipCameraButton = new Image
		{
			Source = ResourceHelper.GetImageName("createchallengeview", "camera_switch_gray"),
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.End
		};

		Image flashCameraButton = new Image
		{
			Source = ResourceHelper.GetImageName("createchallengeview", "flash_icon_gray"),
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.EndAndExpand
		};

		StackLayout switchLayout = new StackLayout
		{
			Orientation = StackOrientation.Horizontal,
			BackgroundColor = Color.Red,
			Children = { saveMovieLabel, savetoCameraRollSwitch }
		};

		FormsRecordButton recordButton;

		/// <summary>
		/// True while a flip animation runs, so a second tap on the flip icon is ignored until it
		/// ends.
		/// </summary>
		bool flipLock;
		/// <summary>
		/// True means the flash is off: FlashCamera flips this and sets the recorder's Flash to the
		/// opposite.
		/// </summary>
		bool flashTurn = true;

		/// <summary>
		/// Until EnableLiveVideoFeed replaces Content, only a spinner shows, padded top and bottom
		/// by a third of the size, e.g. 300 gives 100 above and below.
		/// </summary>
		public StyledVideoRecorderControl(string LocalId, double videoSizeRequest)
		{
			this.LocalId = LocalId;
			this.videoSizeRequest = videoSizeRequest;
			this.BackgroundColor = Color.White;

			hud = DependencyService.Get<IHudService>();

			Content = new StackLayout() {
				Padding = new Thickness(0, videoSizeRequest / 3),
				Children = {
					new ActivityIndicator { IsRunning = true, Color = Color.Gray }
				},
				WidthRequest = videoSizeRequest,
				HeightRequest = videoSizeRequest
			};
		}

		/// <summary>
		/// Builds the layout only when no recorder exists, so repeated calls just reset the
		/// auto-stop guard and rebind the record button's command.
		/// </summary>
		public void EnableLiveVideoFeed()
		{
			recording = 0;

			if (videoRecorder == null)
			{
				videoRecorder = GetNewVideoRecorder();
				Grid f = new Grid
				{
					ColumnSpacing = 0,
					RowSpacing = 0,
				};

				videoThumbnail.Aspect = Aspect.AspectFill;
				videoThumbnail.HeightRequest = 50;
				videoThumbnail.WidthRequest = 50;

				ThumbnailLayuot = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					Padding = new Thickness(15, 0, 0, 0),
					HeightRequest = 50,
					WidthRequest = 50,
					Children = { videoThumbnail }
				};

				// feedOverlay and ToolGrid are fields that survive DisableLiveVideoFeed, so their
				// old children are removed before the rebuild.
				feedOverlay.Children.Clear();

				feedOverlayTitle = GetStyleTextLabel(UserPrompt);
				feedOverlay.Children.Add(feedOverlayTitle, 0, 1);

				feedOverlay.Children.Add(
					new Image
					{
						Source = ResourceHelper.GetImageName("video", "large"),
						VerticalOptions = LayoutOptions.Center,
						HorizontalOptions = LayoutOptions.Center
					}, 0, 2);

				var vrOverlay = new ContentView() {
					WidthRequest = videoSizeRequest,
					HeightRequest = videoSizeRequest
				};

				ThumbnailLayuot.GestureRecognizers.Add(new TapGestureRecognizer()
				{
					Command = new Command(() => OpenVideoGallery())
				});

				// A transparent layer over the whole feed, so a tap anywhere on the video also
				// starts or stops recording.
				vrOverlay.GestureRecognizers.Add(new TapGestureRecognizer()
				{
					Command = new Command(() => StartStopRecording())
				});

				ToolGrid.Children.Clear();
				ToolGrid.Children.Add(ThumbnailLayuot, 0, 0);

				recordButton = new FormsRecordButton
				{
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.CenterAndExpand
				};
				Device.OnPlatform(iOS: () =>
								{
									recordButton.HeightRequest = 70;
									recordButton.WidthRequest = 70;
								},
									Android: () =>
								{
									recordButton.HeightRequest = 70;
									recordButton.WidthRequest = 70;
								});

				recordButton.GestureRecognizers.Add(new TapGestureRecognizer()
				{
					Command = new Command(() => StartStopRecording())
				});
				ToolGrid.Children.Add(recordButton, 1, 0);

				// CameraButtons and the two icons are fields that outlive a rebuild, so their old
				// children and tap recognizers are removed first.
				CameraButtons.Children.Clear();
				flashCameraButton.GestureRecognizers.Clear();
				flipCameraButton.GestureRecognizers.Clear();
				CameraButtons.Children.Add(flashCameraButton);
				flashCameraButton.GestureRecognizers.Add(new TapGestureRecognizer()
				{
					Command = new Command(() => FlashCamera())
				});

				CameraButtons.Children.Add(flipCameraButton);
				flipCameraButton.GestureRecognizers.Add(new TapGestureRecognizer()
				{
					Command = new Command(async () =>
					{
						await FlipCameraDirection();
					})
				});

				ToolGrid.Children.Add(CameraButtons, 2, 0);

				// Scales the bar's thickness with the view, e.g. 320 gives exactly 6 and 400 gives
				// 7.5, rounded up to 8.
				progressBar.HeightRequest = Math.Ceiling(0.01875d * videoSizeRequest);

				// All four share cell 0,0 and later children draw on top: feed, overlay, progress
				// bar, then the tap layer.
				f.Children.Add(videoRecorder, 0, 0);
				f.Children.Add(feedOverlay, 0, 0);
				f.Children.Add(progressBar, 0, 0);
				f.Children.Add(vrOverlay, 0, 0);

				f.WidthRequest = videoSizeRequest;

				ToolGrid.WidthRequest = videoSizeRequest;

				// Starts faded out; StartStopRecording shows it only in multiple-take mode after a
				// stop.
				FinalizeVideoButton = new Label();
				FinalizeVideoButton.FadeTo(0, 250);
				FinalizeVideoButton.Text = "Finalize Video";

				FinalizeVideoButton.FadeTo(0, 250);

				FinalizeVideoButton.GestureRecognizers.Add(new TapGestureRecognizer() {
					Command = new Command(() => FinalizeVideo())
				});

				var finalStream = new StackLayout {
					Padding = new Thickness(20, 0, 20, 0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Children = {
						nameChallangeEntry,
						ToolGrid,
					}
				};

				var stackLayout = new StackLayout()
				{
					Children = {
						f,
						finalStream,
						FinalizeVideoButton
					}
				};

				Content = stackLayout;
			}
			// Set on every call, including when the layout already exists.
			recordButton.TappedCustomCommand = StartStopRecording;
		}
		/// <summary>
		/// Switches the recorder to processing the picked file instead of the live feed, on the
		/// main thread, with the HUD reset to zero first.
		/// </summary>
		protected void VideosSelected(MediaFile pictureItem)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				hud.ShowHud("Loading...");
				hud.SetProgress(0, "Processing... ");
				videoRecorder.VideoFilePath = pictureItem.Path;
				videoRecorder.TransformVideo = true;
			});
		}

		/// <summary>
		/// A blank challenge name blocks the picker the same way it blocks recording; the picker's
		/// limit is the whole seconds of MaxRecordDuration, e.g. 30.
		/// </summary>
		async void OpenVideoGallery()
		{
			if (!string.IsNullOrWhiteSpace(nameChallangeEntry.Text))
			{
				var phm = DependencyService.Get<MediaPicker>();
				phm.VideoLength = Convert.ToInt32(MaxRecordDuration.TotalSeconds);
				phm.VideoSelectedCommand = new Command(HandleVideoSelected);
				await phm.SelectVideo();
			}
			else
			{
				AppMain.ShowMessage("Name Empty", "Your challenge needs a name", "Ok!");
			}
		}

		void HandleOnRecordingWillStart(object sender, VideoRecorderEventArgs e)
		{
			feedOverlay.FadeTo(0, 125);
			if (OnRecordWillStart != null)
				OnRecordWillStart(this, e);
		}

		void HandleOnRecordingWillStop(object sender, VideoRecorderEventArgs e)
		{
			feedOverlay.FadeTo(1, 125);
			// Animates the bar to the bounds last stored by the progress handler.
			progressBar.LayoutTo(progressBarBounds, 20);
		}

		void HandleOnRecordingProgress(object sender, VideoRecorderEventArgs e)
		{
			// Fraction of the time limit used so far, e.g. 15 s of a 30 s limit gives 0.5, so the
			// bar spans half the control's width. A zero limit keeps the bar at zero width.
			double percentComplete = MaxRecordDuration == TimeSpan.Zero ? 0 : e.VideoLength.TotalMilliseconds / MaxRecordDuration.TotalMilliseconds;
			double progressBarWidth = Width * percentComplete;

			// The bar is positioned by direct layout calls, only its width changing from the
			// current bounds.
			progressBarBounds = progressBar.Bounds;
			progressBarBounds.Width = progressBarWidth;
			progressBar.Layout(progressBarBounds);
			// Reaching the limit stops the take and composes it at once, even in multiple-take
			// mode.
			if (MaxRecordDuration != TimeSpan.Zero && MaxRecordDuration <= e.VideoLength && recording == 0)
			{
				recording = 1;
				StartStopRecording();
				FinalizeVideo();
			}
			// Subscribers are raised on the main thread, unlike the other forwarded events, which
			// run on whatever thread the recorder used.
			Device.BeginInvokeOnMainThread(() =>
			{

				if (OnRecordProgress != null)
					OnRecordProgress(this, e);

			});
		}

		void HandleOnRecordingCompleted(object sender, VideoRecorderEventArgs e)
		{
			if (OnRecordCompleted != null)
				OnRecordCompleted(this, e);
		}
		public event EventHandler<VideoRecorderEventArgs> OnRecordCompleted;
		public event EventHandler<VideoRecorderEventArgs> OnRecordWillStart;
		public event EventHandler<VideoRecorderEventArgs> OnRecordProgress;

		/// <summary>
		/// Toggles recording on both the button and the recorder from the recorder's current state.
		/// </summary>
		void StartStopRecording()
		{
			if (!string.IsNullOrWhiteSpace(nameChallangeEntry.Text))
			{
				// Starting a take hides and disables flash, flip and Finalize so the camera can't
				// change mid-take.
				if (!videoRecorder.Recording)
				{
					flashCameraButton.IsEnabled = false;
					flashCameraButton.FadeTo(0, 250);
					flipCameraButton.IsEnabled = false;
					flipCameraButton.FadeTo(0, 250);
					FinalizeVideoButton.FadeTo(0, 250);
					FinalizeVideoButton.IsEnabled = false;
				}
				else
				{
					// Stopping restores the camera icons on the main thread and copies the screen
					// and camera-roll choices to the recorder.
					Device.BeginInvokeOnMainThread(new Action(() =>
					{
						videoRecorder.Screen = enableScreen;

						flashCameraButton.IsEnabled = true;
						flashCameraButton.FadeTo(1, 250);
						flipCameraButton.IsEnabled = true;
						flipCameraButton.FadeTo(1, 250);
						if (savetoCameraRollSwitch.IsToggled)
						{
							videoRecorder.SaveToCameraRoll = true;
						}
					}));
				}
				bool recordMode = !videoRecorder.Recording;
				recordButton.Recording = recordMode;
				videoRecorder.Recording = recordMode;
				// recordMode false means a take just stopped.
				if (!recordMode)
				{
					if (!MultipleVideoRecorder)
					{
						FinalizeVideo();
					}
					else
					{
						FinalizeVideoButton.FadeTo(1, 250);
						FinalizeVideoButton.IsEnabled = true;
					}
				}
			}
			else
			{
				AppMain.ShowMessage("Name Empty", "Your challenge needs a name", "Ok!");
			}
		}

		/// <summary>
		/// Runs once per recorder: after ComposeVideo is set, further calls do nothing.
		/// </summary>
		void FinalizeVideo()
		{
			if (!videoRecorder.ComposeVideo)
			{
				// If the flash was left on, it is turned off before composing.
				if (!flashTurn) {
					videoRecorder.Flash = false;
				}

				hud.ShowHud("Loading...");
				hud.SetProgress(0, "Processing... ");
				videoRecorder.ComposeVideo = true;
			}
		}

		async Task FlipCameraDirection()
		{
			try
			{
				if (flipLock == false)
				{
					flipLock = true;
					// Only the rear camera leaves the flash icon usable.
					if (camera == CameraDevice.Front)
					{
						camera = CameraDevice.Rear;
						flashCameraButton.IsEnabled = true;
						flashCameraButton.FadeTo(1, 250);
					}
					else
					{
						camera = CameraDevice.Front;
						flashCameraButton.IsEnabled = false;
						flashCameraButton.FadeTo(0, 250);
					}
					uint duration = 166;
					var easing = Easing.SinOut;
					// Shrinks and fades the feed, swaps the camera while invisible, then grows
					// back from 1.5 to 1 and fades in: four 166 ms steps, about 664 ms.
					await videoRecorder.ScaleTo(0.5, duration, easing);
					await videoRecorder.FadeTo(0, duration, easing);
					videoRecorder.Camera = camera;
					videoRecorder.Scale = 1.5;

					await videoRecorder.ScaleTo(1, duration, easing);
					await videoRecorder.FadeTo(1, duration, easing);

					flipLock = false;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}

		void FlashCamera()
		{
			try
			{
				if (flashTurn)
				{
					flashTurn = false;
					videoRecorder.Flash = true;
				}
				else
				{
					flashTurn = true;
					videoRecorder.Flash = false;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// White, centred text used for the prompt over the feed.
		/// </summary>
		Label GetStyleTextLabel(string text)
		{
			Label looplabel = new Label
			{
				Text = text,
				TextColor = Color.FromRgb(255, 255, 255),
				Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Roman, 17),
				XAlign = TextAlignment.Center,
				YAlign = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center

			};
			return looplabel;
		}
		/// <summary>
		/// Writes the static field, so it also changes the camera for other instances and for the
		/// next recorder built.
		/// </summary>
		public void SetCamera(CameraDevice type)
		{
			camera = type;
		}
		/// <summary>
		/// Unhooks the handlers and clears the recorder so a later EnableLiveVideoFeed builds a
		/// fresh layout.
		/// </summary>
		public void DisableLiveVideoFeed()
		{
			if (videoRecorder != null)
			{
				hud.HideHud();
				videoRecorder.OnRecordingWillStart -= HandleOnRecordingWillStart;
				videoRecorder.OnRecordingProgress -= HandleOnRecordingProgress;
				videoRecorder.OnRecordingWillStop -= HandleOnRecordingWillStop;
				videoRecorder.OnRecordingCompleted -= HandleOnRecordingCompleted;
				videoRecorder.OnVideoConversionProgressChanged -= Vcr_OnVideoConversionProgressChanged;
				Content = null;
				videoRecorder = null;
			}
		}
	}
}
