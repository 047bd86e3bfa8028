using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using NorneRix.Framework;
using NorneRix.DataObjects;
using NORDEMEX.SDK.Mobile.Shared;
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.SDK.Mobile.Shared.Controls;
#if __ANDROID__
using NORDEMEX.SDK.Android;
#elif __IOS__
#endif

namespace NorneRix.App
{
    public class SignupEmailPage: ContentPage
    {
        public SignupEmailPage(SignupViewModel viewModel)
        {
            BindingContext = viewModel;

            BackGroundPlayer = new NORDEMEX.SDK.Mobile.Shared.Controls.HyperMediaPlayer() { VideoAspect = NORDEMEX.SDK.Mobile.Shared.Controls.HyperMediaVideoAspect.AspectFill, CurrentItem = new NORDEMEX.Infrastructure.HyperMedia.PlaylistItem() { ServerAddress = AppMainOLD.BackgrounVideoSource } };
            BackGroundPlayer.CurrentStateChanged += BackGroundPlayer_CurrentStateChanged;
            BackGroundPlayer.PositionChanged += BackGroundPlayer_PositionChanged;

            Layout();
            EmailEntry.Completed += (sender, e) => PasswordEntry.Focus();
            PasswordEntry.Completed += (sender, e) => ConfirmPasswordEntry.Focus();

            EmailEntry.SetBinding(Entry.TextProperty, "Email", BindingMode.TwoWay);
            PasswordEntry.SetBinding(Entry.TextProperty, "Password", BindingMode.TwoWay);
            ConfirmPasswordEntry.SetBinding(Entry.TextProperty, "Confirmpassword", BindingMode.TwoWay);
            MessagingCenter.Subscribe<IEntryMessages>(this, "Email", (sender) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Run(() => Task.Delay(1));
                    PasswordEntry.Focus();
                });
            });
            MessagingCenter.Subscribe<IEntryMessages>(this, "Password", (sender) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Run(() => Task.Delay(1));
                    ConfirmPasswordEntry.Focus();
                });
            });
            PasswordEntry.Completed += async (sender, e) => { await Task.Run(() => Task.Delay(1)); ConfirmPasswordEntry.Focus(); };
            ConfirmPasswordEntry.Completed += async (sender, e) => { await Task.Run(() => Task.Delay(1)); viewModel.SignupAction(); };

            ToolbarItems.Add(new ToolbarItem
            {
                Text = "Done",
                Command = viewModel.SignupCommand
            });
        }

        public HyperMediaPlayer BackGroundPlayer { get; set; }
        private void BackGroundPlayer_CurrentStateChanged(object sender, StateChangedEventArgs e)
        {
            if (e.NewAction == HyperMediaStateAction.PlayerPlayedToEndOfVideo)
            {
                BackGroundPlayer.Play();
            }
        }
        private void BackGroundPlayer_PositionChanged(object sender, PositionChangedArgs e)
        {
            PreLoginPage.LastKnowPosition = e.NewPosition;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            EmailEntry.Focus();
            if (this.BackGroundPlayer != null)
            {
                await Task.Delay(10);
                this.BackGroundPlayer.SeekTo(PreLoginPage.LastKnowPosition);
                await Task.Delay(10);
                this.BackGroundPlayer.Play();
            }
        }

        protected FormsEntry EmailEntry { get; set; }
        protected FormsEntry PasswordEntry { get; set; }
        protected FormsEntry ConfirmPasswordEntry { get; set; }

        protected FormsLabel lblTerms { get; set; }
        protected FormsLabel lblPrivacy { get; set; }

        public void Layout()
        {
            BackgroundColor = Color.Black;

            var emailSeparator = Separator();
            EmailEntry = new FormsEntry
            {
                Placeholder = "Email",
                PlaceholderColor = Color.White,
                Keyboard = Keyboard.Email,
                XAlign = TextAlignment.Center,
                Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 15),
                Style = AppMasterStyle.SignUpNameStyle,
                SetImeToNext = true,
                ReturnKeyType = KeyboardType.Next,
                CustomImeAction = ImeAction.Email
            };
            var firstSeparator = Separator();
            PasswordEntry = new FormsEntry
            {
                Placeholder = "Password",
                IsPassword = true,
                PlaceholderColor = Color.White,
                XAlign = TextAlignment.Center,
                Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 15),
                Style = AppMasterStyle.SignUpNameStyle,
                SetImeToNext = true,
                ReturnKeyType = KeyboardType.Next,
                CustomImeAction = ImeAction.Password
            };
            var secondSeparator = Separator();
            ConfirmPasswordEntry = new FormsEntry
            {
                Placeholder = "Confirm Password",
                IsPassword = true,
                PlaceholderColor = Color.White,
                XAlign = TextAlignment.Center,
                Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 15),
                Style = AppMasterStyle.SignUpNameStyle,
                ReturnKeyType = KeyboardType.Done,
            };

            var thirdSeparator = Separator();

            var lblTCPrefix = new FormsLabel
            {
                VerticalOptions = LayoutOptions.Center,
                Text = "By continuing you agree to our ",
                Style = AppMasterStyle.SignUpSmallPrintStyle
            };
            lblTerms = new FormsLabel
            {
                VerticalOptions = LayoutOptions.Center,
                Text = "terms ",
                Style = AppMasterStyle.SignUpSmallPrintStyle,
                IsUnderline = true,
                FontAttributes = FontAttributes.Bold,
            };
            lblTerms.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(async () => await Navigation.PushAsync(new AgreementPage()))
            });
            var lblTCSuffix = new FormsLabel
            {
                VerticalOptions = LayoutOptions.Center,
                Text = "and ",
                Style = AppMasterStyle.SignUpSmallPrintStyle
            };
            lblPrivacy = new FormsLabel
            {
                VerticalOptions = LayoutOptions.Center,
                Text = "privacy policy ",
                Style = AppMasterStyle.SignUpSmallPrintStyle,
                IsUnderline = true,
                FontAttributes = FontAttributes.Bold,
            };
            lblPrivacy.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(async () => await Navigation.PushAsync(new PrivacyPolicyPage()))
            });

            var terms_prv = new StackLayout
            {
                Padding = new Thickness(0),
                Spacing = 0,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    lblTerms,lblTCSuffix,lblPrivacy
                }
            };
            var tc_terms = new StackLayout
            {
                Padding = new Thickness(0),
                Spacing = 0,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    lblTCPrefix,terms_prv
                }
            };
            var contentLayout = new StackLayout
            {
                Padding = new Thickness(22, 0),
                Spacing = 10,
                Children = 
                {
                  new ContentView {HeightRequest = 120},
                  emailSeparator, EmailEntry, firstSeparator, PasswordEntry, secondSeparator, ConfirmPasswordEntry, thirdSeparator,
                  tc_terms
                }
            };

            var grid = new Grid
            {
                Padding = 0
            };

            grid.Children.Add(BackGroundPlayer, 0, 0);

            grid.Children.Add(new ScrollView
            {
                Content = contentLayout,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            }, 0, 0);

            this.Content = grid;
        }

        BoxView Separator()
        {
            var separator = new BoxView { HeightRequest = 1, Color = Color.White };
            return separator;
        }
    }
}
