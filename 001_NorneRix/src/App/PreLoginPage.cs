/*
 * Shows the pre-login screen: a looping background video with sign-up and sign-in buttons laid
 * over it. Until setup finishes the page shows only a spinner. Each size change runs the internet
 * check and then waits for the package manager's server-initialized message, which calls
 * ShowCommand. ShowCommand binds a new LoginViewModel, creates the player once, builds the layout
 * and binds the button commands. OnDisappearing pauses and detaches the player, and OnAppearing
 * restarts it at the static LastKnowPosition. The first appearance instead runs either the
 * debugger-only dev login or the first-launch tutorial.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime;
using NORDEMEX.Infrastructure.Extensions;
using NorneRix.Framework;
using Xamarin.Forms;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using NORDEMEX.SDK.Mobile.Shared;
using NORDEMEX.Infrastructure.Feed;
using NORDEMEX.Infrastructure.ApplicationPackageManger;
using XLabs.Ioc;

namespace NorneRix.App
{
	public class PreLoginPage : ContentPage
    {
        /// <summary>
        /// Static, so the playback position outlives any single page instance. The position handler
        /// writes it, and OnAppearing seeks the reloaded video back to it.
        /// </summary>
        public static TimeSpan LastKnowPosition { get; set; } = TimeSpan.FromSeconds(0);

        /// <summary>
        /// Created once by ShowCommand and reused after that. Layout places it in the root grid, so
        /// the player must exist before Layout runs.
        /// </summary>
        public HyperMediaPlayer BackGroundPlayer { get; set; }
        public event EventHandler YBMLoginPickedUp;
        public event EventHandler FacebookLoginPickedUp;
        public event EventHandler NewUserPickedUp;
        public EventHandler<LogInEventArgs> OnLogIn;
        public event EventHandler RetrieveCustomer;
        public EventHandler OnForgotPasswordPickedUp;
        public event Func<Task> InitNORDEMEXServer;

        /// <summary>
        /// Set by OnDisappearing only when a player exists. OnAppearing clears it before its delays
        /// and checks it again after them, so leaving the page in the middle of a restart cancels
        /// that restart.
        /// </summary>
        private bool restartVideoOnAppearing = false;
        /// <summary>
        /// Cleared on the first OnAppearing, so the dev-menu or normal-launch branch runs only once
        /// per page instance.
        /// </summary>
        private bool isFirstAppearance = true;
        /// <summary>
        /// Starts with a spinner and no binding context. The real content waits for a size change
        /// and then for the server-initialized message.
        /// </summary>
        public PreLoginPage ()
		{
			
            BackgroundColor = AppMasterStyle.NavigationBarBackgroundColor;
            NavigationPage.SetHasNavigationBar(this, false);

            RemoveContent();

			// Never unsubscribed here, so every size change repeats the internet check, the
			// subscription and the message send.
			SizeChanged += HandleSetUpOnSizeChanged;
		}

        /// <summary>
        /// Loops the video by calling Play again when playback reaches the end. On Android it first
        /// waits 100 ms.
        /// </summary>
        async  void BackGroundPlayer_CurrentStateChanged(object sender, StateChangedEventArgs e)
        {
            if (e.NewAction == HyperMediaStateAction.PlayerPlayedToEndOfVideo)
            {
                if (Device.OS == TargetPlatform.Android)
                    await Task.Delay(100);
                BackGroundPlayer.Play();
            }
        }

        void BackGroundPlayer_PositionChanged(object sender, PositionChangedArgs e)
        {
            LastKnowPosition = e.NewPosition;
        }

		/// <summary>
		/// Takes a new HUD instance for the internet check's own use.
		/// </summary>
		private async void HandleSetUpOnSizeChanged(object sender, EventArgs e)
		{
			IHudService hud = DependencyService.Get<IHudService>(DependencyFetchTarget.NewInstance);

			// With no InitNORDEMEXServer handler the internet check is skipped entirely.
			if (InitNORDEMEXServer == null || await NavigationHelper.CheckForInternet(this,AppMasterStyle.NoInternetCheckGreeting, hud))
			{

				// ShowCommand runs only when the package manager publishes
				// ServerInitiatializedKey. The bool payload is ignored.
				MessagingCenter.Subscribe<NORDEMEXPackageManager,bool>(this, NORDEMEXPackageManager.ServerInitiatializedKey, (obj,ret) => ShowCommand());

				// The subscription is made before this send, so a server-initialized message
				// published while this message is handled still reaches ShowCommand.
				MessagingCenter.Send<PreLoginPage>(this, NorneRixPageMessages.ServerInitialposition);

			}
			
		}

        /// <summary>
        /// The string paths bound below must match command properties on LoginViewModel, because
        /// they resolve against the BindingContext set here. Layout must run before the SetBinding
        /// calls, since RemoveLayout leaves the buttons null until Layout creates them again.
        /// </summary>
        public async void ShowCommand ()
        {
            try
            {
                LoginViewModel loginViewModel = new LoginViewModel(this.Navigation);

                BindingContext = loginViewModel;

                // Handlers are attached only when the player is first created. After that,
                // OnAppearing re-attaches them once OnDisappearing has removed them.
                if (this.BackGroundPlayer == null)
                {
                    this.BackGroundPlayer = new HyperMediaPlayer();
                    this.BackGroundPlayer.VideoAspect = HyperMediaVideoAspect.AspectFill;
                    this.BackGroundPlayer.CurrentStateChanged += BackGroundPlayer_CurrentStateChanged;
                    this.BackGroundPlayer.PositionChanged += BackGroundPlayer_PositionChanged;
                    this.BackGroundPlayer.CurrentItem = new NORDEMEX.Infrastructure.HyperMedia.PlaylistItem { ServerAddress = AppMainOLD.BackgrounVideoSource, AutoPlay = true };
                }


                Layout();

                // Play is called even though the item has AutoPlay set, so a player that already
                // exists and is reused also starts again.
                this.BackGroundPlayer.Play();

                // Each call binds a button's Command to a LoginViewModel property by name. A
                // misspelled path leaves the button without a command and raises no error.
                btSignInFB.SetBinding(Button.CommandProperty,"SigninWithFacebookCommand");
                btSignUpEmail.SetBinding(Button.CommandProperty, "GoToSignupWithEmailPage");
                btnSignIn.SetBinding(Button.CommandProperty, "GoToSigninPage");
                btnAgreement.SetBinding(Button.CommandProperty, "GoToAgreementPage");
                btnPrivacy.SetBinding(Button.CommandProperty, "GoToPrivacyPolicyPage");
            }
            catch (Exception e) 
            {
                throw e;
            }
        }

        /// <summary>
        /// Puts back the black spinner, drops the view model and nulls the button references. The
        /// player is kept, so a later ShowCommand reuses it and Layout has to run again.
        /// </summary>
        public void RemoveContent()
		{
            Content = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Color = Color.Black
            };

            BindingContext = null;
            RemoveLayout();
        }

		protected override async void OnAppearing()
		{
			base.OnAppearing();

            // Removing each handler before adding it means it is never attached twice. In C#,
            // removing a handler that was never attached does nothing.
            if (BackGroundPlayer != null)
            {
                BackGroundPlayer.CurrentStateChanged -= BackGroundPlayer_CurrentStateChanged;
                BackGroundPlayer.PositionChanged -= BackGroundPlayer_PositionChanged;

                BackGroundPlayer.CurrentStateChanged += BackGroundPlayer_CurrentStateChanged;
                BackGroundPlayer.PositionChanged += BackGroundPlayer_PositionChanged;
            }

            var statusBarService = DependencyService.Get<IStatusBarService>();
			if (statusBarService != null)
				statusBarService.HideStatusBar(StatusBarAnimation.Slide);

            // When a debugger is attached but a customer or token already exists, neither setup
            // runs.
            if (isFirstAppearance)
			{
				isFirstAppearance = false;

				if (Debugger.IsAttached)
				{
					if (AppMain.Customer == null && AppMain.Token == null)
					{
						var devMenuTask = DisplayAlert("Dev/Debugger Menu", "Do a normal app launch or use the hard coded dev login?", "Dev Login", "Normal launch");
						devMenuTask.LogOnFaulted();
						// The continuation runs only if the alert finished normally, and it runs
						// on the UI synchronization context. Result is true for the "Dev Login"
						// button.
						devMenuTask.ContinueWith(task =>
						{
							if (task.Result)
								SetupDevelopmentLogin();
							else
								SetupNormalLaunch();
						}, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext()).LogOnFaulted();
					}
				}
				else
					SetupNormalLaunch();
			}
            else if (this.restartVideoOnAppearing)
            {
                // Cleared before the delay so that OnDisappearing during the wait can set it
                // again.
                this.restartVideoOnAppearing = false;

                // Android waits 3 s before the video is reloaded.
                if (Device.OS == TargetPlatform.Android)
                    await Task.Delay(3000);
                // Set again if the page was left during the delay.
                if (this.restartVideoOnAppearing)
                    return;
                
                // A fresh item without AutoPlay replaces the current one. The video starts from
                // the explicit Play below, after the seek to LastKnowPosition.
                BackGroundPlayer.CurrentItem = new NORDEMEX.Infrastructure.HyperMedia.PlaylistItem { ServerAddress = AppMainOLD.BackgrounVideoSource};        

				// Second time video has played, giving it some more time, it might be better to check if its currently playing instead, waiting to see
				// If user will return here often
				await Task.Delay(100);
				BackGroundPlayer.SeekTo(LastKnowPosition);

				// Once more for good measure
				await Task.Delay(100);
				if (this.restartVideoOnAppearing)
					return;
				BackGroundPlayer.Play();
            }
		}

		/// <summary>
		/// Detaching the handlers stops the end-of-video loop and the position updates while the
		/// page is hidden, so LastKnowPosition keeps the position at which the page was left.
		/// </summary>
		protected override void OnDisappearing()
		{
			if (BackGroundPlayer != null)
			{
				BackGroundPlayer.Pause();
				BackGroundPlayer.CurrentStateChanged -= BackGroundPlayer_CurrentStateChanged;
				BackGroundPlayer.PositionChanged -= BackGroundPlayer_PositionChanged;

				restartVideoOnAppearing = true;
			}
            base.OnDisappearing();
		}

		/// <summary>
		/// Shows the HUD and runs the dev login. If it succeeds and the test customer loads, it
		/// opens the news feed; if the customer fails to load, it offers a retry. If the login
		/// itself fails, only the HUD is hidden.
		/// </summary>
		private async Task SetupDevelopmentLogin()
		{
			var hud = DependencyService.Get<IHudService>();
			hud.ShowHud("Loading...");

			var loginSucess = await LoginHelper.PerformDevelopmentLogin();
			if (loginSucess)
			{
				if (await AppMain.GetTestCustomer())
					AppMain.PushMainPage(PageId.NewsFeed);
				else
					OnDevLoginFailed();
			}

			hud.HideHud();
		}

		/// <summary>
		/// Choosing Retry calls SetupDevelopmentLogin again, and that continuation does not await
		/// it. Choosing Cancel leaves the page as it is.
		/// </summary>
		private void OnDevLoginFailed()
		{
			// Show retry or cancel dialog
			var retryTask = DisplayAlert("Login failed", "Retry dev login?", "Retry", "Cancel");
			retryTask.LogOnFaulted();
			retryTask.ContinueWith(t =>
			{
				if (t.Result)
					SetupDevelopmentLogin();
			}, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext()).LogOnFaulted();
		}

		/// <summary>
		/// The first-launch flag is saved as false before the tutorial starts, so the tutorial
		/// appears at most once, even if the user never finishes it. It is skipped when the user is
		/// already logged in.
		/// </summary>
		private void SetupNormalLaunch()
		{
			if (Settings.IsFirstLaunch)
			{
				Settings.IsFirstLaunch = false;
				if (!AppMain.IsLoggedIn)
					RunTutorial();
			}
		}

        /// <summary>
        /// The tutorial's end command pops the modal and resumes the background video, if a player
        /// exists.
        /// </summary>
        private void RunTutorial()
        {
			NavigationHelper.PushModalAsync(new TutorialPage
			{
				EndTutorialCommand = new Command(o =>
				{
					NavigationHelper.PopModalAsync();
					if (BackGroundPlayer != null)
						BackGroundPlayer.Play();
				})
			}, true);
        }

        #region layout
        /// <summary>
        /// Layout creates these buttons and RemoveLayout nulls them. ShowCommand binds their
        /// commands only after Layout has run.
        /// </summary>
        protected Button btnSignIn { get; set; }
        protected Button btSignUpEmail { get; set; }
        protected Button btSignInFB { get; set; }
        protected Button btnAgreement { get; set; }
        protected Button btnPrivacy { get; set; }

        public void RemoveLayout() {

            btnSignIn = null;
            btSignUpEmail = null;
            btSignInFB = null;
            btnAgreement = null;
            btnPrivacy = null;
        }


        /// <summary>
        /// Sets the background to black, which replaces the navigation-bar color set in the
        /// constructor. Each call creates every control again.
        /// </summary>
        public void Layout()
        {
            BackgroundColor = Color.Black;
           
           Image logoImage = new Image
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Source = ResourceHelper.GetImageName("signinsignup", "challenged_logo", ".png")
                };

            btSignUpEmail = new FormsFontButton
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Text = "SIGN UP WITH EMAIL",
                    Style = AppMasterStyle.PreLogInSignUpButtonStyle,
                    HeightRequest = 35
                };

            // Copies the email button's height of 35, so this button and its backing image in
            // backFaceLayout are the same height.
            btSignInFB = new FormsFontButton
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Text = "SIGN IN WITH FACEBOOK",
                    Style = AppMasterStyle.PreLogInFacebookButtonStyle,
                    HeightRequest = btSignUpEmail.HeightRequest
                };

            Image backFlipFacebookImage = new Image
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Aspect = Aspect.Fill,
                    Source = ResourceHelper.GetImageName("signinsignup", "sign_in_with_fb_back", ".png"),
                    HeightRequest = btSignUpEmail.HeightRequest
                };

            // Added without a position, so it goes to row 0. userAccessLayout sits in row 1.
            FormsLabel formsLabelByLoginUpAgreeToChallenged = new FormsLabel
                {
                    Text = "By signing up you agree to Challenged",
                    XAlign = TextAlignment.Center,
                    YAlign = TextAlignment.End,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Style = AppMasterStyle.PreLogInBySigningUpStyle
                };

            btnAgreement = new FormsFontButton
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Text = "User Agreement",
                    Style = AppMasterStyle.PreLogInUserAgreementButtonStyle,
                    HeightRequest = 16,
                    BackgroundColor = Color.Transparent
                };

            FormsLabel forsLabelEmpersant = new FormsLabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Text = "&",
                    Style = AppMasterStyle.PreLogInBySigningUpStyle
                };

            btnPrivacy = new FormsFontButton
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Text = "Privacy Policy",
                    Style = AppMasterStyle.PreLogInUserAgreementButtonStyle,
                    HeightRequest = 16,
                    BackgroundColor = Color.Transparent
                };
            
            var userAccessLayout = new StackLayout
            {
                Children =
                {
                    btnAgreement,
                    forsLabelEmpersant,
                    btnPrivacy
                },
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
                Spacing = 3
            };

            var agreeToLayout = new Grid
            {
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(0),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                RowSpacing = 0,
                Children =
                {
                    formsLabelByLoginUpAgreeToChallenged,
                    {
                        userAccessLayout, 0, 1
                    }
                }
            };

            FormsLabel formsLabelAlreadyAMember = new FormsLabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    Text = "Been here before?",
                    Style = AppMasterStyle.PreLogInBeenHereBeforeStyle
                };

            btnSignIn = new FormsFontButton
                {
                    VerticalOptions = LayoutOptions.Start,
                    Text = "Sign In!",
                    Style = AppMasterStyle.PreLogInSignInButtonStyle,
                    HeightRequest = 22,
                    BackgroundColor = Color.Transparent
                };

            var signInLayout = new StackLayout
            {
                Children =
                {
                    formsLabelAlreadyAMember,
                    btnSignIn
                },
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
            };

            // The image and the Facebook button share cell 0,0. The image is added first, so it is
            // drawn beneath the button.
            var backFaceLayout = new Grid
            {
                Children =
                {
                    {
                        backFlipFacebookImage, 0, 0
                    },
                    {
                        btSignInFB, 0, 0
                    }
                },
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(0),
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
                RowSpacing = 0
            };

            var signupAndSignInLayout= new StackLayout
            {
                Children =
                {
					btSignUpEmail,
                    backFaceLayout,
                    agreeToLayout,
                    new ContentView { HeightRequest = 5 },
					signInLayout
                },
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(25),
                Spacing = 14
            };

         


            // The player and the transparent overlay share cell 0,0. The player is added first, so
            // the controls are drawn on top of the video.
            var layoutRoot = new Grid
            {
                Children =
                {
                    {
                        BackGroundPlayer, 0, 0
                    },
                    {
                        new StackLayout
                        {
                            Children =
                            {
                                new ContentView{HeightRequest=30},
								logoImage,
								signupAndSignInLayout
                            },
                            BackgroundColor = Color.Transparent,
                            VerticalOptions = LayoutOptions.Fill,
                            HorizontalOptions = LayoutOptions.CenterAndExpand
                        },
                        0,
                        0
                    }
                },
                Padding = 0
            };

            Content = layoutRoot;
        
        }
        #endregion
    }
}
