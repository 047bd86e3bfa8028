/*
 * Shows the name step of sign-up over a looping background video. The constructor creates the
 * player first, because Layout places it in the grid. Layout then builds the controls that the
 * view-model bindings attach to: the Done item and the entry's Completed both lead to the
 * email-and-password step, and the add-image tap runs AddImageCommand. OnAppearing subscribes to
 * the player and resumes it from PreLoginPage.LastKnowPosition. PositionChanged keeps that shared
 * static up to date, and OnDisappearing unsubscribes.
 */
namespace NorneRix.App
{
	using NorneRix.Framework;
	using NorneRix.DataObjects;
	using Xamarin.Forms;
	using Device = Xamarin.Forms.Device; // GlobalUsings' alias does not reach past the usings inside this namespace (NorneRix.DataObjects has a Device too)
	using System;
	using NORDEMEX.SDK.Mobile.Shared.Controls;
	using NORDEMEX.Infrastructure.HyperMedia;
	using System.Threading.Tasks;
	/// <summary>
	/// Sign up page.
	/// </summary>
	public class SignUpPage : ContentPage
	{
		public NORDEMEX.SDK.Mobile.Shared.Controls.HyperMediaPlayer BackGroundPlayer { get; set; }

		public TapGestureRecognizer tapGestureAddImage;

		/// <summary>
		/// Replays the video when it reaches its end, so the background loops; Android waits 100 ms
		/// before calling Play.
		/// </summary>
		private async void BackGroundPlayer_CurrentStateChanged(object sender, NORDEMEX.SDK.Mobile.Shared.Controls.StateChangedEventArgs e)
		{
			if (e.NewAction == NORDEMEX.SDK.Mobile.Shared.Controls.HyperMediaStateAction.PlayerPlayedToEndOfVideo)
			{
				if (Device.OS == TargetPlatform.Android)
				{
					await Task.Delay(100);
				}

				BackGroundPlayer.Play();
			}
		}

		private void BackGroundPlayer_PositionChanged(object sender, NORDEMEX.SDK.Mobile.Shared.Controls.PositionChangedArgs e)
		{
			// The position is held in a static on PreLoginPage, so the latest report from either
			// page is where the next page resumes.
			PreLoginPage.LastKnowPosition = e.NewPosition;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Removing the handlers added in OnAppearing keeps one subscription per visible page;
			// otherwise each return to the page would add another and run every handler
			// repeatedly.
			BackGroundPlayer.CurrentStateChanged -= BackGroundPlayer_CurrentStateChanged;
			BackGroundPlayer.PositionChanged -= BackGroundPlayer_PositionChanged;
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			BackGroundPlayer.CurrentStateChanged += BackGroundPlayer_CurrentStateChanged;
			BackGroundPlayer.PositionChanged += BackGroundPlayer_PositionChanged;
			NameEntry.Focus();

			if (BackGroundPlayer != null && BackGroundPlayer != null)
			{
				// The source is set again on every appearance, then 100 ms delays separate it from
				// the seek and from Play.
				BackGroundPlayer.CurrentItem = new NORDEMEX.Infrastructure.HyperMedia.PlaylistItem()
				{
					ServerAddress = AppMainOLD.BackgrounVideoSource,
				};
				await Task.Delay(100);
				BackGroundPlayer.SeekTo(PreLoginPage.LastKnowPosition);
				await Task.Delay(100);
				BackGroundPlayer.Play();
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NorneRix.App.SignUpPage"/> class.
		/// </summary>
		public SignUpPage()
		{
			// Initialize page vars
			Title = "Edit Name";
			BackGroundPlayer = new NORDEMEX.SDK.Mobile.Shared.Controls.HyperMediaPlayer();
			BackGroundPlayer.VideoAspect = HyperMediaVideoAspect.Fill;

			//Initialize ui components
			Layout();

			// Bind view model to page
			var viewModel = new SignupViewModel(this.Navigation, this);
			// The command and property bindings below resolve against this view model.
			this.BindingContext = viewModel;

			// Set up actions
			var toolBarEditNameDone = new ToolbarItem { Text = "Done" };
			this.ToolbarItems.Add(toolBarEditNameDone);
			toolBarEditNameDone.SetBinding(ToolbarItem.CommandProperty, "GoToSetEmailAndPassPageCommand");

			// Pressing return in the name field does the same as the Done toolbar item.
			NameEntry.Completed += (sender, e) => viewModel.GoToSetEmailAndPassPageAction();

			NameEntry.SetBinding(Entry.TextProperty, "Name", BindingMode.TwoWay);

			tapGestureAddImage = new TapGestureRecognizer();
			tapGestureAddImage.SetBinding(TapGestureRecognizer.CommandProperty, "AddImageCommand");
			imageAdd.GestureRecognizers.Add(tapGestureAddImage);

			// The circle image's source follows the view model's fromFile property in both
			// directions.
			imageBackground.SetBinding(Image.SourceProperty, "fromFile", BindingMode.TwoWay);
		}
		public event EventHandler OnLogin;
		public event ItemHandler<Customer> OnCreateProfile;

		#region Layout
		protected FormsEntry NameEntry { get; set; }
		protected ImageCircle.Forms.Plugin.Abstractions.CircleImage imageBackground { get; set; }
		protected Image imageBackgroundBorder { get; set; }
		protected Image imageAdd { get; set; }

		public void Layout()
		{
			this.BackgroundColor = Color.Black;
			imageBackground = new ImageCircle.Forms.Plugin.Abstractions.CircleImage
			{
				Source = ResourceHelper.GetImageName("signinsignup", "pic_circle_reference", ".png"),
				BorderColor = Color.Transparent
			};
			imageBackgroundBorder = new Image
			{
				Source = ResourceHelper.GetImageName("signinsignup", "pic_circle", ".png")
			};
			imageAdd = new Image
			{
				Source = ResourceHelper.GetImageName("signinsignup", "pic_add_button", ".png"),
			};
			var relativeLayout = new RelativeLayout
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.Transparent,
				Padding = 22
			};
			var separatorBoxView1 = new BoxView
			{
				HeightRequest = 1,
				Color = Color.White
			};
			NameEntry = new FormsEntry
			{
				Placeholder = "What's your name?",
				PlaceholderColor = Color.White,
				XAlign = TextAlignment.Center,
				Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 15),
				Style = AppMasterStyle.SignUpNameStyle,
				KeyboardInputMode = SoftInputMode.AdjustNothing
			};
			var separatorBoxView2 = new BoxView
			{
				HeightRequest = 1,
				Color = Color.White
			};

			var separatorBoxView3 = new BoxView
			{
				HeightRequest = 1,
				Color = Color.White
			};

			StackLayout sl = new StackLayout
			{
				Padding = new Thickness(22, 0),
				Spacing = 10,
				Children = { separatorBoxView1, NameEntry, separatorBoxView2 }
			};

			// Sizes are centred on the parent: the 86-wide circle at x = W/2 - 43 and the 100-wide
			// border at W/2 - 50 share a centre. The border sits 7 higher, which is (100 - 86) /
			// 2, so the circle is inset equally on every side. With W = 400 the circle spans
			// 157–243 and the border 150–250.
			relativeLayout.Children.Add(imageBackground,
				Constraint.RelativeToParent(parent => parent.Width / 2 - 43),
				Constraint.RelativeToParent(parent => parent.Height / 2 - 153),
				Constraint.Constant(86),
				Constraint.Constant(86)
			);

			relativeLayout.Children.Add(imageBackgroundBorder,
				Constraint.RelativeToParent(parent => parent.Width / 2 - 50),
				Constraint.RelativeToParent(parent => parent.Height / 2 - 160),
				Constraint.Constant(100),
				Constraint.Constant(100)
			);
			// The 30-wide add button spans W/2 + 35 to W/2 + 65 and starts 20 above the border, so
			// it overlaps the border's top-right edge.
			relativeLayout.Children.Add(imageAdd,
				Constraint.RelativeToParent(parent => parent.Width / 2 + 35),
				Constraint.RelativeToParent(parent => parent.Height / 2 - 180),
				Constraint.Constant(30),
				Constraint.Constant(30)
			);
			// The name stack spans the full width and is 90 high, starting 30 above the vertical
			// centre.
			relativeLayout.Children.Add(sl,
				Constraint.Constant(0),
				Constraint.RelativeToParent(parent => parent.Height / 2 - 30),
				Constraint.RelativeToParent(parent => parent.Width),
				Constraint.Constant(90)
			);

			Grid grid = new Grid
			{
				Padding = 0
			};
			// Both children share cell 0,0; the scroll view is added second, so it is drawn over
			// the video.
			grid.Children.Add(BackGroundPlayer, 0, 0);
			grid.Children.Add(new ScrollView
			{
				Content = relativeLayout,
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.FillAndExpand
			}, 0, 0);
			this.Content = grid;
		}
		#endregion
	}
}
