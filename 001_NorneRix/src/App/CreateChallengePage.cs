/*
 * Builds the preview screen for creating a challenge. It holds a video player, an editable title,
 * a public/private switch, three duration buttons, social share icons, and retake and create
 * buttons, all bound to the view model. The constructor only wires the binding context and waits
 * for the first size change. That handler builds the controls with Layout, which sizes the player
 * from the page width, and then attaches bindings, tap gestures and the delete toolbar item.
 * Playback starts in OnAppearing when the player already exists; otherwise the
 * startPlaybackAfterLayout flag defers it to the size-change handler.
 */
using System;
using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class CreateChallengePage : ContentPage
	{
		#region PrivateVariables

		/// <summary>
		/// Same object as BindingContext, kept typed so commands and flags can be read directly.
		/// </summary>
		private CreateChallengeViewModel ViewModel;
	    /// <summary>
	    /// This and the other control fields stay null until the first SizeChanged runs Layout, so
	    /// code that touches them earlier must check for null as OnAppearing does.
	    /// </summary>
	    private StyledVideoPlayerControl player;
        private Button CreateChallengeButton;
        private Switch PublicPrivateSwitch;
        private Entry TitleLabel;
        private Button dayDurationButton;
        private Button weekDurationButton;
        private Button monthDurationButton;
        private Button RetakeButton;
        private Image twitterImage;
        private Image facebookImage;
        private ToolbarItem DeleteToolbarItem;
	    private Grid PlayerGrid;
	    /// <summary>
	    /// Set by OnAppearing when it runs before the player exists, and cleared by
	    /// HandleSizeChanged once it has started the deferred playback.
	    /// </summary>
	    private bool startPlaybackAfterLayout;

        #endregion

		/// <summary>
		/// Builds no controls here because the player width depends on the page Width, which is
		/// only known once the page has been sized.
		/// </summary>
		public CreateChallengePage (CreateChallengeViewModel viewModel)
		{
			
			Title = "Preview";

			ViewModel = viewModel;

            BindingContext = viewModel;

            // Gives the view model a reference back to this page.
            ViewModel.Page = this;

            // The handler removes itself on first run, so the layout is built exactly once.
            SizeChanged +=HandleSizeChanged;
		}

        private void HandleSizeChanged(object sender, EventArgs e)
        {
            // Unsubscribing first means later size changes, such as a rotation, do not rebuild the
            // controls and their bindings.
            SizeChanged -= HandleSizeChanged;

            // Must run before the bindings below, because it creates every control they attach to.
            Layout();

            if (startPlaybackAfterLayout)
            {
                startPlaybackAfterLayout = false;
                // The player's VideoContent is replaced only when the view model has one,
                // otherwise the player keeps what it has.
                if (ViewModel.VideoContent != null)
                {
                    player.VideoContent = ViewModel.VideoContent;
                }
                player.StartPlayback();
            }

			 // Bindings are attached here rather than in Layout, so they apply to the controls
			 // just built by the call above.
			 CreateChallengeButton.SetBinding<CreateChallengeViewModel>(Button.TextProperty, vm => vm.CreateButtonText);
         CreateChallengeButton.SetBinding<CreateChallengeViewModel>(Button.CommandProperty, vm => vm.CreateBetCommand);
         // Two-way, so text typed by the user flows back to the view model's Title and replaces
         // the initial Entry text.
         TitleLabel.SetBinding<CreateChallengeViewModel> (Entry.TextProperty, vm => vm.Title,BindingMode.TwoWay);
         TitleLabel.SetBinding<CreateChallengeViewModel> (IsEnabledProperty, vm => vm.CanEditTitle);
         // Two-way: toggling the switch writes IsPrivate, so the on state means private on every
         // platform.
         PublicPrivateSwitch.SetBinding<CreateChallengeViewModel> (Switch.IsToggledProperty, vm => vm.IsPrivate,BindingMode.TwoWay);
         dayDurationButton.SetBinding<CreateChallengeViewModel>(Button.BackgroundColorProperty, vm => vm.DayDurationButtonBackgroundColor);
         dayDurationButton.SetBinding<CreateChallengeViewModel>(Button.TextColorProperty, vm => vm.DayDurationButtonTextColor);
         dayDurationButton.SetBinding<CreateChallengeViewModel> (Button.CommandProperty, vm => vm.SetDayDurationCommand);
         weekDurationButton.SetBinding<CreateChallengeViewModel>(Button.BackgroundColorProperty, vm => vm.WeekDurationButtonBackgroundColor);
         weekDurationButton.SetBinding<CreateChallengeViewModel>(Button.TextColorProperty, vm => vm.WeekDurationButtonTextColor);
         weekDurationButton.SetBinding<CreateChallengeViewModel> (Button.CommandProperty, vm => vm.SetWeekDurationCommand);
         monthDurationButton.SetBinding<CreateChallengeViewModel>(Button.BackgroundColorProperty, vm => vm.MonthDurationButtonBackgroundColor);
         monthDurationButton.SetBinding<CreateChallengeViewModel>(Button.TextColorProperty, vm => vm.MonthDurationButtonTextColor);
         monthDurationButton.SetBinding<CreateChallengeViewModel> (Button.CommandProperty, vm => vm.SetMonthDurationCommand);
         twitterImage.SetBinding<CreateChallengeViewModel> (Image.SourceProperty, vm => vm.TwitterIcon);
         facebookImage.SetBinding<CreateChallengeViewModel> (Image.SourceProperty, vm => vm.FacebookIcon);
         // Retake visibility follows CanDelete live through the binding, unlike the delete toolbar
         // item below.
         RetakeButton.SetBinding<CreateChallengeViewModel>(IsVisibleProperty, vm => vm.CanDelete);
         RetakeButton.SetBinding<CreateChallengeViewModel> (Button.CommandProperty, vm => vm.RetakeCommand);

         var tapGestureRecogniser = new TapGestureRecognizer {
				Command = ViewModel.SettwitterSelectedCommand
			 };
           var fbGuestureRecogniser = new TapGestureRecognizer {
				Command = ViewModel.SetfacebookSelectedCommand
			 };
		DeleteToolbarItem.SetBinding<CreateChallengeViewModel>(MenuItem.CommandProperty, vm => vm.DeleteBetCommand);
         twitterImage.GestureRecognizers.Add (tapGestureRecogniser);
         facebookImage.GestureRecognizers.Add (fbGuestureRecogniser);

            // CanDelete is read once at first layout, so the delete item is not added or removed
            // if it changes later.
            if (ViewModel.CanDelete)
            {
                ToolbarItems.Add(DeleteToolbarItem);
            }
        }

        /// <summary>
        /// OnAppearing can run before the first size change has built the layout, in which case
        /// player is still null; playback is then started once the layout has been built.
        /// </summary>
        protected override void OnAppearing(){
			 // CanCreatePrivate is reset on every appearance, including the deferred case, because
			 // it comes before the null check.
			 base.OnAppearing();
			 ViewModel.CanCreatePrivate = false;
			 // A null player means Layout has not run yet; return here and let HandleSizeChanged
			 // start playback.
			 if (player == null)
			 {
			     startPlaybackAfterLayout = true;
			     return;
			 }
		     if (ViewModel.VideoContent != null)
		     {
		         player.VideoContent = ViewModel.VideoContent;
		     }
             player.StartPlayback();
        }

	    public void Layout()
        {
            PlayerGrid = new Grid();
           // Width is the page width at the first size change, so the player fills the screen
           // width at that moment.
           player = new StyledVideoPlayerControl(Width)
           {

               	HorizontalOptions = LayoutOptions.Center,
               	VerticalOptions = LayoutOptions.Center,
		   };
            player.Appearing();

            // The player sits in its own grid, which becomes the top row of the scrolling stack.
            PlayerGrid.Children.Add(player);

			// Created here but only shown when HandleSizeChanged adds it to ToolbarItems.
			DeleteToolbarItem = new ToolbarItem ();
         DeleteToolbarItem.Icon = "preview_user_trash.png";
         DeleteToolbarItem.Text = "Delete";

         CreateChallengeButton = new FormsFontButton (){ 
				VerticalOptions =LayoutOptions.FillAndExpand, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = AppMasterStyle.PreLogInSignUpButtonStyle,
				HeightRequest = 35,
			};

         TitleLabel = new Entry (){ 
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Text = "aaaaaaaaaaaaaaaaaaa"
		 };


          var nameStack = new StackLayout{
				 HeightRequest = 40,
				 VerticalOptions = LayoutOptions.CenterAndExpand,
             Children = {
                     TitleLabel
                 }
             };

         RetakeButton = new Button { Text = "Retake"};

         var optLabel1 = new FormsLabel {
             Text = "Public",
             IsVisible = true
         };
         var optLabel2 = new FormsLabel {
             Text = "Private",
             IsVisible = true
         };

         var publicPrivateStack = new StackLayout() {
             Orientation = StackOrientation.Horizontal,
             HorizontalOptions = LayoutOptions.CenterAndExpand,
             VerticalOptions = LayoutOptions.FillAndExpand,
             Spacing = 10,
             IsVisible = true
         };

			// On Android the switch shows the two labels itself, off as Public and on as Private.
			// Elsewhere the labels sit either side of a plain switch with Public on the off side.
			if (Device.OS == TargetPlatform.Android)
			{
				PublicPrivateSwitch = new FormsSwitch {
				         TextOff = optLabel1.Text,
				         TextOn = optLabel2.Text,
				     };
				publicPrivateStack.Children.Add(PublicPrivateSwitch);
			}
			else
			{
				PublicPrivateSwitch = new Switch();
				publicPrivateStack.Children.Add(optLabel1);
				publicPrivateStack.Children.Add (PublicPrivateSwitch);
				publicPrivateStack.Children.Add(optLabel2);
			}

			// The three duration buttons get their colours and commands from the view model. Each
			// starts gray until the bindings apply the view model's colours.
			var durationLabel = new FormsLabel { Text = "Duration:", };

         dayDurationButton = new FormsFontButton { 
                     Text = "1 day",
				 HeightRequest = 20,
				 WidthRequest = 70,
                 TextColor = Color.Gray,
                 HorizontalOptions = LayoutOptions.StartAndExpand,
                 Style = AppMasterStyle.PreLogInSignUpButtonStyle
                 
         };

         weekDurationButton = new FormsFontButton { 
                     Text = "1 week",
				 HeightRequest = 20,
				 WidthRequest = 70,
                 TextColor = Color.Gray,
                 HorizontalOptions = LayoutOptions.CenterAndExpand,
                 Style = AppMasterStyle.PreLogInSignUpButtonStyle
         };

         monthDurationButton = new FormsFontButton {  
                     Text = "1 month",
				 HeightRequest = 20,
				 WidthRequest = 70,
                 TextColor = Color.Gray,
                 HorizontalOptions = LayoutOptions.EndAndExpand,
                 Style = AppMasterStyle.PreLogInSignUpButtonStyle
         };

			var shareLabel = new FormsLabel { 
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Text = "Share on your network instantly"};

			twitterImage = new Image { WidthRequest = 30,HeightRequest = 30 };
			facebookImage = new Image { WidthRequest = 30,HeightRequest = 30 };

         
         var durationStack = new StackLayout{
				 Orientation = StackOrientation.Horizontal, 
             Children = {
                     durationLabel,dayDurationButton,weekDurationButton,monthDurationButton
                 },
				VerticalOptions = LayoutOptions.Center,
             };

         var socialShareLayout = new StackLayout()
         {
				
             Orientation = StackOrientation.Horizontal,
             Children = {
                     twitterImage,
                     facebookImage
                 },
             Spacing = 20,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
         };

         // The grey panel stacks retake, visibility, duration, sharing and create, with thin
         // silver lines between the groups.
         var bottomStack = new StackLayout {
				Padding = new Thickness(10,10),
				BackgroundColor = Color.FromRgb(218, 218, 218),
             Children = {
                     RetakeButton,publicPrivateStack,
                     new BoxView { HeightRequest = 1, BackgroundColor = Color.Silver, HorizontalOptions = LayoutOptions.FillAndExpand },
                     durationStack,
                     new BoxView { HeightRequest = 1, BackgroundColor = Color.Silver, HorizontalOptions = LayoutOptions.FillAndExpand},
                     shareLabel,socialShareLayout,CreateChallengeButton
             }
         };

         var videoLayout = new StackLayout()
         {
             Children = {
                     PlayerGrid,
				 nameStack,
                     bottomStack
                 }
				,
			VerticalOptions = LayoutOptions.FillAndExpand,
			HorizontalOptions = LayoutOptions.FillAndExpand,
         };

         // Wrapping in a ScrollView lets the player, title and bottom panel together exceed the
         // screen height.
         var scroll = new ScrollView
            {
                Content = videoLayout,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Content = scroll;

		}
	}

}
