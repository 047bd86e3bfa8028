/*
 * Shows a white placeholder with a spinner until EnableLiveVideoFeed builds the camera UI. That UI
 * is a grid stacking the FormsVideoRecorder preview, a translucent prompt overlay, a progress bar
 * and a transparent tap target, above a toolbar with cancel, record, flash and flip controls and a
 * finalize label. Taps reach StartStopRecording, which toggles the recorder's Recording flag and
 * then either finalizes at once or, with MultipleVideoRecorder set, reveals the finalize label.
 * Recorder events drive the overlay fade, the bar width and an automatic stop at
 * MaxRecordDuration, and are re-raised as this control's events. DisableLiveVideoFeed detaches the
 * handlers and drops the recorder so a later EnableLiveVideoFeed rebuilds everything.
 */
using System;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder
{
    public class StyledVideoRecorderControl : ContentView
    {
        /// <summary>
        /// LocalId becomes the recorder's RecordingFilePath; videoSizeRequest sizes the square
        /// placeholder, the preview, the tap target and the toolbar width.
        /// </summary>
        public StyledVideoRecorderControl(string LocalId, double videoSizeRequest)
        {
            this.LocalId = LocalId;
            _videoSizeRequest = videoSizeRequest;

            this.BackgroundColor = Color.White;

            // Stays as Content until EnableLiveVideoFeed replaces it; a vertical padding of a
            // third of the size, e.g. 100 for a size of 300, puts the spinner mid-square.
            this.Content = new StackLayout
            {
                Padding = new Thickness(0, videoSizeRequest / 3),
                Children = {
                    new ActivityIndicator(){ IsRunning = true, Color = Color.White }
                },
                WidthRequest = videoSizeRequest,
                HeightRequest = videoSizeRequest
            };
        }

        /// <summary>
        /// Raised from the recorder's handlers after this control has updated its UI; progress is
        /// posted to the main thread, while the other two are raised synchronously on the thread
        /// the recorder used.
        /// </summary>
        public event EventHandler<VideoRecorderEventArgs> OnRecordCompleted;
        public event EventHandler<VideoRecorderEventArgs> OnRecordWillStart;
        public event EventHandler<VideoRecorderEventArgs> OnRecordProgress;
        /// <summary>
        /// Length at which HandleOnRecordingProgress stops recording by itself and at which the bar
        /// spans the full width; TimeSpan.Zero turns off both.
        /// </summary>
        public TimeSpan MaxRecordDuration = TimeSpan.FromSeconds(30);
        /// <summary>
        /// When false, each stop finalizes immediately; when true, each stop shows the Finalize
        /// Video label instead.
        /// </summary>
        public bool MultipleVideoRecorder = false;
        Button TestRecorder { get; set; }
        public Label feedOverlayTitle { get; protected set; }
        Label FinalizeVideoButton { get; set; }
        /// <summary>
        /// Static, so the chosen camera is shared by all instances and carried over to every
        /// recorder created later.
        /// </summary>
        static CameraDevice camera = CameraDevice.Rear;
        string LocalId = string.Empty;
        /// <summary>
        /// Becomes 1 once the maximum length triggers an automatic stop, so later progress events
        /// don't stop again; only EnableLiveVideoFeed sets it back to 0.
        /// </summary>
        int recording = 0;

        /// <summary>
        /// Creates a recorder bound to the current LocalId and camera, sized to the control, with
        /// this control's handlers attached.
        /// </summary>
        private FormsVideoRecorder GetNewVideoRecorder()
        {
            var vcr = new FormsVideoRecorder
            {
                RecordingFilePath = LocalId,
                Camera = camera,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                WidthRequest = _videoSizeRequest,
                HeightRequest = _videoSizeRequest
            };

            // If this is not first time created, unregister event handlers first.
            if (formsVideoRecorder != null)
            {
                formsVideoRecorder.OnRecordingWillStart -= HandleOnRecordingWillStart;
                formsVideoRecorder.OnRecordingProgress -= HandleOnRecordingProgress;
                formsVideoRecorder.OnRecordingWillStop -= HandleOnRecordingWillStop;
                formsVideoRecorder.OnRecordingCompleted -= HandleOnRecordingCompleted;
                formsVideoRecorder.OnVideoConversionProgressChanged -= Vcr_OnVideoConversionProgressChanged;
            }

            vcr.OnRecordingWillStart += HandleOnRecordingWillStart;
            vcr.OnRecordingProgress += HandleOnRecordingProgress;
            vcr.OnRecordingWillStop += HandleOnRecordingWillStop;
            vcr.OnRecordingCompleted += HandleOnRecordingCompleted;
            vcr.OnVideoConversionProgressChanged += Vcr_OnVideoConversionProgressChanged;

            return vcr;
        }

        void Vcr_OnVideoConversionProgressChanged(object sender, int e)
        {
        }

        StackLayout ThumbnailLayuot { get; set; }

        /// <summary>
        /// Builds the UI only when no recorder exists; a repeat call just resets the auto-stop flag
        /// and rebinds the record button's custom command, so DisableLiveVideoFeed must come first
        /// to force a rebuild.
        /// </summary>
        public void EnableLiveVideoFeed()
        {
            recording = 0;
            if (this.formsVideoRecorder == null)
            {
                this.formsVideoRecorder = GetNewVideoRecorder();

                var videoGrid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };

                // The overlay, toolbar and the flash and flip gesture lists are fields that
                // outlive DisableLiveVideoFeed, so they are emptied before being filled again.
                this.feedOverlay.Children.Clear();

                // UserPrompt is read at this moment, so set it before enabling the feed; later
                // text changes go through feedOverlayTitle.
                this.feedOverlayTitle = this.GetStyleTextLabel(this.UserPrompt);
                this.feedOverlayDetail = this.GetStyleTextLabel("Tap to record.\nTap again when done.");

                // Title, icon and hint fill rows 1 to 3 of the five-row overlay, whose half-weight
                // first and last rows pad them vertically.
                feedOverlay.Children.Add(feedOverlayTitle, 0, 1);
                feedOverlay.Children.Add(new Image()
                {
                    Source = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper.GetImageName("video", "large"),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                }, 0, 2);
                feedOverlay.Children.Add(feedOverlayDetail, 0, 3);

                // Transparent view laid over the whole grid, so a tap anywhere on the preview
                // starts or stops recording.
                var feedOverlayTapped = new ContentView()
                {
                    WidthRequest = _videoSizeRequest,
                    HeightRequest = _videoSizeRequest
                };

                var tgr = new TapGestureRecognizer();
                tgr.Command = new Command(StartStopRecording);
                feedOverlayTapped.GestureRecognizers.Add(tgr);

                this.toolBar.Children.Clear();

                this.recordButton = new FormsRecordButton
                {
                    VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                    HorizontalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand
                };

                // Android only: fixes the record button at 50 by 50.
                Device.OnPlatform(Android: () =>
                {
                    this.recordButton.HeightRequest = 50;
                    this.recordButton.WidthRequest = 50;
                });


                this.toolBar.Children.Add(CancelButton);

                // Two paths lead from the button to StartStopRecording: this gesture and the
                // TappedCustomCommand assigned at the end of this method.
                this.recordButton.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Command(StartStopRecording)
                });

                this.toolBar.Children.Add(this.recordButton);

                var switchFlashCamera = new TapGestureRecognizer
                {
                    Command = new Command(FlashCamera)
                };

                // Clearing first stops repeated builds from stacking gestures, which would run
                // FlashCamera twice per tap and cancel the toggle out.
                this.flashCameraButton.GestureRecognizers.Clear();
                this.flashCameraButton.GestureRecognizers.Add(switchFlashCamera);

                var switchCamera = new TapGestureRecognizer
                {
                    Command = new Command(FlipCameraDirection)
                };

                this.flipCameraButton.GestureRecognizers.Clear();
                this.flipCameraButton.GestureRecognizers.Add(switchCamera);

                var cameraToolBar = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 20,
                    Children = {
                        this.flashCameraButton,
                        this.flipCameraButton,
                    },
                    HorizontalOptions = Xamarin.Forms.LayoutOptions.EndAndExpand
                };

                this.toolBar.Children.Add(cameraToolBar);

                // Bar thickness scales with the control at 0.01875 of its size, rounded up, e.g.
                // 320 gives 6.
                this.progressBar.HeightRequest = Math.Ceiling((0.01875) * _videoSizeRequest);
                // All four share cell 0,0, so later children draw on top: the preview at the
                // bottom, then overlay, bar, and the tap target uppermost.
                videoGrid.Children.Add(this.formsVideoRecorder, 0, 0);
                videoGrid.Children.Add(this.feedOverlay, 0, 0);
                videoGrid.Children.Add(this.progressBar, 0, 0);
                videoGrid.Children.Add(feedOverlayTapped, 0, 0);
                videoGrid.WidthRequest = 400;
                this.toolBar.WidthRequest = _videoSizeRequest;

                // Tapping it calls FinalizeVideo; it starts faded out and only StartStopRecording
                // in MultipleVideoRecorder mode fades it back in.
                this.FinalizeVideoButton = new Label
                {

                };

                this.FinalizeVideoButton.FadeTo(0, 250);
                this.FinalizeVideoButton.Text = "Finalize Video";
                this.FinalizeVideoButton.FadeTo(0, 250);
                this.FinalizeVideoButton.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Command(FinalizeVideo)
                });

                this.Content = new StackLayout
                {
                    Children = {
                        videoGrid,
                        toolBar,
                        FinalizeVideoButton 
                    }
                };
            }

            recordButton.TappedCustomCommand = StartStopRecording;
        }

        /// <summary>
        /// Fades the prompt overlay out so the preview is unobscured while recording.
        /// </summary>
        void HandleOnRecordingWillStart(object sender, VideoRecorderEventArgs e)
        {
            this.feedOverlay.FadeTo(0, 125);

            // Notify the Styled Recorder Control that it started
            if (this.OnRecordWillStart != null)
                this.OnRecordWillStart(this, e);
        }

        /// <summary>
        /// Brings the overlay back with a re-record hint and animates the bar to the bounds last
        /// stored by the progress handler; this event is not re-raised.
        /// </summary>
        void HandleOnRecordingWillStop(object sender, VideoRecorderEventArgs e)
        {
            this.feedOverlay.FadeTo(1, 125);
            this.feedOverlayDetail.Text = "Tap to re-record.\nTap again when done.";

            this.progressBar.LayoutTo(this.progressBarBounds, 20);
        }

        /// <summary>
        /// Resizes the bar to show elapsed time, stops and finalizes once the maximum is reached,
        /// then forwards the event.
        /// </summary>
        void HandleOnRecordingProgress(object sender, VideoRecorderEventArgs e)
        {
            // Fraction of the maximum length recorded so far; with a 30 s maximum, 15 s of video
            // gives 0.5 and a bar half as wide as the control. A zero MaxRecordDuration keeps the
            // bar at zero width.
            var percentage = this.MaxRecordDuration == TimeSpan.Zero ? 0 : e.VideoLength.TotalMilliseconds / this.MaxRecordDuration.TotalMilliseconds;
            var width = this.Width * percentage;

            // Layout sets the bounds directly without animation; the rectangle is kept so
            // HandleOnRecordingWillStop can animate to it.
            this.progressBarBounds = this.progressBar.Bounds;
            this.progressBarBounds.Width = width;
            this.progressBar.Layout(this.progressBarBounds);

            // Runs once, because recording becomes 1 before the calls; StartStopRecording toggles
            // Recording, and FinalizeVideo follows regardless of MultipleVideoRecorder.
            if (this.MaxRecordDuration != TimeSpan.Zero && this.MaxRecordDuration <= e.VideoLength && recording == 0)
            {
                recording = 1;
                StartStopRecording();
                FinalizeVideo();
            }

            // Posted to the main thread, unlike the other forwarded events, so subscribers can
            // touch UI directly.
            Device.BeginInvokeOnMainThread(() =>
            {
                // Notify the Styled Recorder Control that it progressed
                if (this.OnRecordProgress != null)
                    this.OnRecordProgress(this, e);
            });

        }

        void HandleOnRecordingCompleted(object sender, VideoRecorderEventArgs e)
        {
            // Notify the Styled Recorder Control that it completed
            if (this.OnRecordCompleted != null)
                this.OnRecordCompleted(this, e);
        }

        /// <summary>
        /// On start it hides and disables the flash, flip and finalize controls. On stop it
        /// restores flash and flip on the main thread and pushes enableScreen and the camera-roll
        /// switch to the recorder, then finalizes or offers the finalize label.
        /// </summary>
        void StartStopRecording()
        {
            // Local recording state is opposite of current state
            if (this.formsVideoRecorder.Recording == false)
            {
                this.flashCameraButton.IsEnabled = false;
                this.flashCameraButton.FadeTo(0, 250);
                this.flipCameraButton.IsEnabled = false;
                this.flipCameraButton.FadeTo(0, 250);

                this.FinalizeVideoButton.FadeTo(0, 250);
                this.FinalizeVideoButton.IsEnabled = false;
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // enableScreen and the camera-roll switch are read when recording stops, not
                    // when it starts.
                    this.formsVideoRecorder.Screen = enableScreen;
                    this.flashCameraButton.IsEnabled = true;
                this.flashCameraButton.FadeTo(1, 250);
                this.flipCameraButton.IsEnabled = true;
                this.flipCameraButton.FadeTo(1, 250);

                    if (savetoCameraRollSwitch.IsToggled)
                    {
                        this.formsVideoRecorder.SaveToCameraRoll = true;
                    }

                });
            }

            // Button and recorder get the same new value, so the button's look follows the
            // recorder's state.
            var state = !this.formsVideoRecorder.Recording;
            this.recordButton.Recording = state;
            this.formsVideoRecorder.Recording = state;

            // A false state means this call has just stopped recording.
            if (state == false)
            {
                if (MultipleVideoRecorder == false)
                {
                    FinalizeVideo();
                }
                else
                {
                    this.FinalizeVideoButton.FadeTo(1, 250);
                    this.FinalizeVideoButton.IsEnabled = true;
                }


            }
        }

        /// <summary>
        /// Sets ComposeVideo only while it is false, so repeated calls, such as the auto-stop's
        /// second call, change nothing.
        /// </summary>
        void FinalizeVideo()
        {
            if (!this.formsVideoRecorder.ComposeVideo)
            {
                this.formsVideoRecorder.ComposeVideo = true;
            }
        }

        /// <summary>
        /// True while the flip animation runs, so taps during it return at once.
        /// </summary>
        bool flipLock;

        /// <summary>
        /// Toggles the shared camera value, then shrinks and fades the preview out and swaps the
        /// recorder's camera while it is hidden. It then grows the preview from 1.5 back to 1 and
        /// fades it in, each step taking 166 ms.
        /// </summary>
        async void FlipCameraDirection()
        {
            try
            {
                if (flipLock)
                {
                    return;
                }
                flipLock = true;
                if (camera == CameraDevice.Front)
                {
                    camera = CameraDevice.Rear;
                }
                else
                {
                    camera = CameraDevice.Front;
                }
                var aniLength = 166u;
                var easing = Easing.SinOut;
                await this.formsVideoRecorder.ScaleTo(0.5, aniLength, easing);

                await this.formsVideoRecorder.FadeTo(0, aniLength, easing);

                this.formsVideoRecorder.Camera = camera;
                this.formsVideoRecorder.Scale = 1.5;

                await this.formsVideoRecorder.ScaleTo(1, aniLength, easing);
                await this.formsVideoRecorder.FadeTo(1, aniLength, easing);

                flipLock = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

            }
        }

        /// <summary>
        /// True means the next tap turns the flash on; each FlashCamera call inverts it along with
        /// the recorder's Flash.
        /// </summary>
        bool flashTurn = true;

        void FlashCamera()
        {

            try
            {
                if (flashTurn)
                {
                    flashTurn = false;
                    formsVideoRecorder.Flash = true;
                }
                else
                {
                    flashTurn = true;
                    formsVideoRecorder.Flash = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

            }

        }

        /// <summary>
        /// Centred white label in the Roman style at size 17, used for the overlay prompt and hint.
        /// </summary>
        Label GetStyleTextLabel(string text)
        {
            var label = new Label
            {
                Text = text,
                TextColor = Color.FromRgb(255, 255, 255),
                Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Roman, 17),
                XAlign = TextAlignment.Center,
                YAlign = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            return label;
        }

        /// <summary>
        /// Detaches every handler GetNewVideoRecorder attached and sets Content to null, so the
        /// control goes blank rather than back to the spinner; a later EnableLiveVideoFeed builds a
        /// new recorder and layout.
        /// </summary>
        public void DisableLiveVideoFeed()
        {
            // If this is not first time created, unregister event handlers first.
            if (formsVideoRecorder != null)
            {
                formsVideoRecorder.OnRecordingWillStart -= HandleOnRecordingWillStart;
                formsVideoRecorder.OnRecordingProgress -= HandleOnRecordingProgress;
                formsVideoRecorder.OnRecordingWillStop -= HandleOnRecordingWillStop;
                formsVideoRecorder.OnRecordingCompleted -= HandleOnRecordingCompleted;
                formsVideoRecorder.OnVideoConversionProgressChanged -= Vcr_OnVideoConversionProgressChanged;

                this.Content = null;
                this.formsVideoRecorder = null;
            }
        }
        private double _videoSizeRequest = 0.0;
        public string UserPrompt = string.Empty;
        /// <summary>
        /// Copied to the recorder's Screen property each time recording stops.
        /// </summary>
        public bool enableScreen = true;
        private FormsVideoRecorder formsVideoRecorder;
        /// <summary>
        /// Darkens the preview with one-third-opacity black; the rows weigh 0.5, 1, 1, 1, 0.5, so
        /// in 300 units of height the content rows get 75 each and the edge rows 37.5.
        /// </summary>
        private Grid feedOverlay = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Color.FromRgba(0, 0, 0, 1.0 / 3.0),
            RowDefinitions = {
                new RowDefinition{ Height = new GridLength(.5, GridUnitType.Star) },
                new RowDefinition{ Height = new GridLength(1, GridUnitType.Star) },
                new RowDefinition{ Height = new GridLength(1, GridUnitType.Star) },
                new RowDefinition{ Height = new GridLength(1, GridUnitType.Star) },
                new RowDefinition{ Height = new GridLength(.5, GridUnitType.Star) }
            },
            ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } }
        };

        private Label feedOverlayDetail;

        /// <summary>
        /// Starts 1 wide; HandleOnRecordingProgress later sets its width through Layout, and
        /// EnableLiveVideoFeed sets its thickness.
        /// </summary>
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
        Image flipCameraButton = new Image
        {
            Source = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper.GetImageName("camera", "switch_gray"),
            VerticalOptions = LayoutOptions.Center
        };
        Image flashCameraButton = new Image
        {
            Source = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper.GetImageName("flash", "icon_gray"),
            VerticalOptions = LayoutOptions.Center
        };
        StackLayout toolBar = new StackLayout
        {
            Padding = new Thickness(15, 0, 15, 0),
            Orientation = StackOrientation.Horizontal,
            BackgroundColor = Color.Transparent
        };
        /// <summary>
        /// Static, so all instances share one switch; its state decides SaveToCameraRoll when
        /// recording stops.
        /// </summary>
        static Switch savetoCameraRollSwitch = new Switch
        {
            VerticalOptions = LayoutOptions.Center,
            IsToggled = false
            
        }; 

        static Label saveMovieLabel = new Label
        {
            VerticalOptions = LayoutOptions.Center,
            TextColor = Color.FromRgb(45, 151, 223),
            Text = "Save to camera roll",
            FontSize = 20
        };
        StackLayout switchLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            BackgroundColor = Color.Red,
            Children = {
                saveMovieLabel,
                savetoCameraRollSwitch
            }
        };
        /// <summary>
        /// Static, so every instance adds this same Button to its toolbar.
        /// </summary>
        static Button CancelButton = new Button
        {
            Text = "Cancel",
            FontSize = 20,
            BackgroundColor = Color.Transparent,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.Center
        };

        /// <summary>
        /// Created anew on each full build in EnableLiveVideoFeed.
        /// </summary>
        FormsRecordButton recordButton;
    }
}
