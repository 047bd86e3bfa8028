/*
 * Builds Xamarin.Forms views: a comment list cell, a menu cell, a button with a bindable
 * background-image string, two pages that show bundled HTML, and a password reset page layered
 * over a looping background video. The cells bind their labels by property name to whatever
 * binding context the list supplies. CommentsCell also rebuilds its avatar image whenever it
 * receives a ContentViewModel. The reset page builds its player and layout in the constructor,
 * attaches player events in OnAppearing and detaches them in OnDisappearing. A counter lets
 * delayed startup steps notice that the page has since disappeared.
 */
using System;
using Xamarin.Forms;
using NorneRix.Framework;
using NorneRix.DataFilters;

using NorneRix.Proxies;
using NorneRix.DataObjects;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Reflection;
using Challenge.Shared;
using NorneRix.Communication;
using ImageCircle.Forms.Plugin.Abstractions;

namespace NorneRix.App
{
    /// <summary>
    /// List cell for a comment: column 0 holds a 44-unit avatar spanning both rows, and column 1
    /// holds a header row (creator, verified badge, date) above the comment text.
    /// </summary>
    public class CommentsCell : ViewCell
    {
        Grid grid;
        /// <summary>
        /// Avatar currently placed in the grid, kept so the next binding context change can remove
        /// it before adding a replacement.
        /// </summary>
        CircleImage image;

        FormsLabel creator;
        Image verified;
        FormsLabel text;
        FormsLabel date;
        static Image profileImage = new CircleImage()
        {
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Center,
            BackgroundColor = Color.FromHex("f5f5f5"),
            HeightRequest = 44,
            WidthRequest = 44,
            Source = ImageSource.FromFile("profile_blankimage")
        };

        public CommentsCell()
        {
            // The Auto first column sizes to the avatar, and the star column gives all remaining
            // width to the header and text.
            grid = new Grid
            {
                Padding = new Thickness(8, 8, 8, 8),
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(1, GridUnitType.Star)
                    }
                },
                RowDefinitions =
                {
                    new RowDefinition
                    {
                        Height = GridLength.Auto
                    },
                    new RowDefinition
                    {
                        Height = GridLength.Auto
                    }
                },
                RowSpacing = 0,
                ColumnSpacing = 8
            };


            creator = new FormsLabel()
            {
                Style = AppMasterStyle.CommentCreatorStyle,
                LineBreakMode = LineBreakMode.TailTruncation,
                XAlign = TextAlignment.Start,
            };

            verified = new Image()
            {
                Source = new FileImageSource { File = ResourceHelper.GetImageName("profile", "verified", ".png") }
            };

            text = new FormsLabel()
            {
                Style = AppMasterStyle.CommentTextStyle,
                XAlign = TextAlignment.Start,
            };

            date = new FormsLabel()
            {
                Style = AppMasterStyle.CommentDateStyle,
                LineBreakMode = LineBreakMode.TailTruncation,
                XAlign = TextAlignment.End,
                YAlign = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
            };


            // With EndAndExpand on the date label, it takes the leftover width and sits at the
            // right end of the header row.
            StackLayout stackLayout = new StackLayout()
            {
                Padding = new Thickness(0),
                Spacing = 8,
                Orientation = StackOrientation.Horizontal,
                Children = { creator, verified, date }
            };

            // Only column 1 is filled here; column 0 stays empty until OnBindingContextChanged
            // adds an avatar.
            grid.Children.Add(stackLayout, 1, 0);
            grid.Children.Add(text, 1, 1);

            // Binding paths are names on the binding context; OnBindingContextChanged also assigns
            // the same three texts directly from a ContentViewModel.
            text.SetBinding(Label.TextProperty, "Title");
            date.SetBinding(Label.TextProperty, "BetTimeString");
            creator.SetBinding(Label.TextProperty, "CreatorFullName");
            verified.SetBinding(VisualElement.IsVisibleProperty, "ShowVerified");

            View = grid;


        }



        /// <summary>
        /// Runs each time the cell gets a new context, as happens when a list reuses the cell. A
        /// context that is not a ContentViewModel returns early and leaves the earlier avatar and
        /// texts in place. Otherwise the old avatar is removed before a new one is added, so the
        /// grid holds at most one avatar.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            ContentViewModel contentModel = BindingContext as ContentViewModel;

            if (contentModel == null) return;

            if (image != null)
            {
                grid.Children.Remove(image);
            }

            creator.Text = contentModel == null ? null : contentModel.CreatorFullName;
            text.Text = contentModel == null ? null : contentModel.Title;
            date.Text = contentModel == null ? null : contentModel.BetTimeString;



            // A fresh CircleImage is created per context rather than reusing the removed one.
            image = new CircleImage()
            {
                HeightRequest = 44,
                WidthRequest = 44,
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFill
            };

            try
            {

                // The null-conditional chain yields null when Creator or Avatar is null, which
                // IsNullOrEmpty treats like an empty URL and answers with the blank profile image.
                if (String.IsNullOrEmpty(contentModel?.Creator?.Avatar?.GenerateUrl(44)))
                {
                    image.Source = ImageSource.FromFile("profile_blankimage");
                }
                else
                {
                    // The string is converted to an ImageSource by Xamarin.Forms' implicit
                    // conversion from string.
                    image.Source = contentModel?.Creator?.Avatar?.GenerateUrl(44);
                }
            }
            catch
            {
                // Any exception thrown while generating the URL or setting the source also falls
                // back to the blank profile image.
                image.Source = ImageSource.FromFile("profile_blankimage");

            }

            // Arguments are left, right, top, bottom: column 0 to 1 and rows 0 to 2, so the avatar
            // spans both rows.
            grid.Children.Add(image, 0, 1, 0, 2);
        }

    }



    /// <summary>
    /// Button with a bindable BackgroundImage string; nothing in this class reads the value.
    /// </summary>
    public class ImageButton : Button
    {


        public ImageButton()
        {

        }

        public string BackgroundImage
        {
            get { return (string)GetValue(BackgroundImageProperty); }
            set { SetValue(BackgroundImageProperty, value); }
        }

        /// <summary>
        /// The generic Create overload takes its property name from the selector expression; the
        /// default is an empty string and no change callback is set.
        /// </summary>
        public readonly static BindableProperty BackgroundImageProperty = BindableProperty.Create<ImageButton, string>(p => p.BackgroundImage, string.Empty, propertyChanged: null);


    }

    /// <summary>
    /// Shows the terms of use from an HTML file embedded in the assembly that defines TermsPage.
    /// </summary>
    public class AgreementPage : ContentPage
    {
        public AgreementPage()
        {
            Title = "User Agreement";
            var assembly = typeof(TermsPage).GetTypeInfo().Assembly;
            var assemblyName = "NorneRix.App.Droid.docs.";
            // The manifest name is the fixed prefix plus the file name; if no such resource
            // exists, GetManifestResourceStream returns null and the StreamReader constructor
            // throws.
            var stream = assembly.GetManifestResourceStream(assemblyName + "Challenged_Terms_of_Use.html");
            var text = string.Empty;
            using (var reader = new System.IO.StreamReader(stream))
            {
                text = reader.ReadToEnd();
            }

            Content = new WebView
            {
                Source = new HtmlWebViewSource { Html = text }
            };
        }
    }

    /// <summary>
    /// Same pattern as AgreementPage, reading the privacy policy from this page's own assembly.
    /// </summary>
    public class PrivacyPolicyPage : ContentPage
    {
        public PrivacyPolicyPage()
        {
            Title = "Privacy Policy";
            var assembly = typeof(PrivacyPolicyPage).GetTypeInfo().Assembly;
            var assemblyName = "NorneRix.App.Droid.docs.";
            var stream = assembly.GetManifestResourceStream(assemblyName + "Challenged_Privacy_Policy.html");
            var text = string.Empty;
            using (var reader = new System.IO.StreamReader(stream))
            {
                text = reader.ReadToEnd();
            }
            Content = new WebView
            {
                Source = new HtmlWebViewSource { Html = text }
            };
        }
    }


    /// <summary>
    /// Email entry form for requesting a password reset link, drawn over a full-screen looping
    /// video with a static image beneath it.
    /// </summary>
    public class ResetPasswordPage : ContentPage
    {
        public ResetPasswordPage()
        {
            Title = "Password";

            // The player has to exist before Layout runs, because Layout adds it to the grid.
            if (BackGroundPlayer == null)
            {
                BackGroundPlayer = new NORDEMEX.SDK.Mobile.Shared.Controls.HyperMediaPlayer();
                BackGroundPlayer.VideoAspect = NORDEMEX.SDK.Mobile.Shared.Controls.HyperMediaVideoAspect.Fill;
            }

            // Layout creates tbiSubmit and EmailEntry, so it must run before the handler and
            // bindings below use them.
            Layout();

            var viewModel = new ResetPasswordViewModel(this);
            this.BindingContext = viewModel;
            // Pressing return in the email field calls ResetPasswordAction on the view model
            // directly.
            EmailEntry.Completed += (sender, e) => { viewModel.ResetPasswordAction(); };

            // The command and the two-way email binding resolve against the view model set as
            // BindingContext.
            tbiSubmit.SetBinding(ToolbarItem.CommandProperty, "ResetPassCommand");
            EmailEntry.SetBinding(Entry.TextProperty, "Email", BindingMode.TwoWay);
        }


        public NORDEMEX.SDK.Mobile.Shared.Controls.HyperMediaPlayer BackGroundPlayer { get; set; }

        /// <summary>
        /// Restarts playback whenever the video reaches its end, so the background loops; on
        /// Android it first waits 100 ms.
        /// </summary>
        async void BackGroundPlayer_CurrentStateChanged(object sender, NORDEMEX.SDK.Mobile.Shared.Controls.StateChangedEventArgs e)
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

        /// <summary>
        /// LastKnowPosition is static, so the position is shared across page instances and a later
        /// OnAppearing resumes from it.
        /// </summary>
        void BackGroundPlayer_PositionChanged(object sender, NORDEMEX.SDK.Mobile.Shared.Controls.PositionChangedArgs e)
        {
            LastKnowPosition = e.NewPosition;
        }

        /// <summary>
        /// Each run takes a version number. After its awaits it returns if OnDisappearing or
        /// another OnAppearing has bumped the counter since. Example: appear with version 1, then
        /// disappear within Android's 3-second wait, and the counter becomes 2. The check 1 != 2
        /// stops the run, so the video is not loaded or played.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            BackGroundPlayer.CurrentStateChanged += BackGroundPlayer_CurrentStateChanged;
            BackGroundPlayer.PositionChanged += BackGroundPlayer_PositionChanged;
            var version = ++appearanceVersion;

            var statusBarService = DependencyService.Get<IStatusBarService>();

            if (statusBarService != null)
            {
                statusBarService.HideStatusBar(StatusBarAnimation.Slide);
            }

            if (BackGroundPlayer != null)
            {

                if (Device.OS == TargetPlatform.Android)
                {
                    await Task.Delay(3000);
                    if (version != appearanceVersion) return;
                }

                // Steps: set the source, wait 100 ms, seek to the saved position, wait 100 ms,
                // recheck the version, then play.
                BackGroundPlayer.CurrentItem = new NORDEMEX.Infrastructure.HyperMedia.PlaylistItem() { ServerAddress = AppMainOLD.BackgrounVideoSource };

                await Task.Delay(100);
                BackGroundPlayer.SeekTo(LastKnowPosition);

                await Task.Delay(100);
                if (version != appearanceVersion) return;
                BackGroundPlayer.Play();
            }
        }

        /// <summary>
        /// Incremented on every appear and disappear; compared against the value captured in
        /// OnAppearing.
        /// </summary>
        int appearanceVersion;

       public static TimeSpan LastKnowPosition { get; set; } = TimeSpan.FromSeconds(0);




        /// <summary>
        /// The counter is bumped first so any pending OnAppearing continuation gives up.
        /// Unsubscribing matches the subscription made in each OnAppearing, so handlers do not pile
        /// up across visits.
        /// </summary>
        protected override void OnDisappearing()
        {
            appearanceVersion++;
            BackGroundPlayer.Pause();
            BackGroundPlayer.CurrentStateChanged -= BackGroundPlayer_CurrentStateChanged; ;
            BackGroundPlayer.PositionChanged -= BackGroundPlayer_PositionChanged;

            base.OnDisappearing();
        }

        ToolbarItem tbiSubmit { get; set; }

        Entry EmailEntry { get; set; }

        /// <summary>
        /// All three grid children share cell 0,0, so later children draw on top: the image at the
        /// bottom, the video over it, and the form over both.
        /// </summary>
        public void Layout()
        {
            this.BackgroundColor = Color.Black;

            tbiSubmit = new ToolbarItem() { Text = "Submit" };
            this.ToolbarItems.Add(tbiSubmit);

            FormsLabel label1 = new FormsLabel
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Center,
                Text = "FORGOT YOUR PASSWORD?",
                Style = AppMasterStyle.ForgotHeaderStyle
            };



            FormsLabel label2 = new FormsLabel
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Center,
                Text = "No problem! Enter your email address and we'll send you a link to reset your password",
                Style = AppMasterStyle.ForgotBodyStyle,
                XAlign = TextAlignment.Center
            };

            BoxView boxview1 = new BoxView { HeightRequest = 1, Color = Color.White };
            BoxView boxview2 = new BoxView { HeightRequest = 1, Color = Color.White };

            // The email field sits between two 1-unit white BoxViews that act as lines above and
            // below it.
            this.EmailEntry = new FormsEntry
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Email",
                PlaceholderColor = Color.White,
                BackgroundColor = Color.Transparent,
                TextColor = Color.White,
                XAlign = TextAlignment.Center,

            };

            StackLayout stackLayout2 = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(0, 10),
                Spacing = 10,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = { boxview1, EmailEntry, boxview2 }
            };

            StackLayout frameStack = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(22),
                Spacing = 15,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { label1, label2, stackLayout2 }
            };

            Image Img = new Image { Source = ResourceHelper.GetImageName("push", "notification", ".png"), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Aspect = Aspect.Fill };

            Grid grid = new Grid
            {
                Padding = new Thickness(0)
            };
            grid.Children.Add(Img, 0, 0);
            grid.Children.Add(BackGroundPlayer, 0, 0);
            grid.Children.Add(new StackLayout
            {
                Children = { frameStack },
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand
            }, 0, 0);



            this.Content = grid;

        }

    }




    /// <summary>
    /// Menu row with an icon, a label and a badge image, bound to Label, IconSource and HasBadge on
    /// the item.
    /// </summary>
    public class MenuCell : ViewCell
    {
        FormsLabel OptionLabel;
        Image Icon;
        Image Badge;

        public MenuCell()
        {
            Icon = new Image
            {
                BackgroundColor = Color.FromHex("2C97DE"),
                HorizontalOptions = LayoutOptions.Start,
                WidthRequest = 20,
                HeightRequest = 20
            };

            OptionLabel = new FormsLabel()
            {
                HorizontalOptions = LayoutOptions.Start,
                YAlign = TextAlignment.Center,
                TextColor = Color.White,
                FontFamily = AppMasterStyle.AppFontFamilyRegular,
                FontSize = 15,
            };

            // The badge image source is fixed here; only its visibility comes from the binding.
            Badge = new Image
            {
                BackgroundColor = Color.FromHex("2C97DE"),
                HorizontalOptions = LayoutOptions.Start,
                Source = ResourceHelper.GetImageName("createchallengeview", "camera_button_pressed", ".png"),
                WidthRequest = 20,
                HeightRequest = 20

            };


            OptionLabel.SetBinding(Label.TextProperty, "Label");
            Icon.SetBinding(Image.SourceProperty, "IconSource");
            Badge.SetBinding(VisualElement.IsVisibleProperty, "HasBadge");

            var cellWrapper = new StackLayout
            {
                BackgroundColor = Color.FromHex("2C97DE"),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,

                Padding = new Thickness(10, 0, 10, 0),
                Spacing = 10,
                Children =
            {
                Icon,
                OptionLabel,
                Badge
            }

            };

            View = cellWrapper;
        }

    }
}
