/*
 * Builds one list row for a pending challenge: a 100-unit thumbnail on the left, a vertical block
 * with creator, title and expiry text, and accept and deny image buttons on the right. The
 * constructors assemble the row from the Create helpers, which also store the labels, images and
 * buttons in fields. When the row receives a BetVM as its binding context, OnBindingContextChanged
 * writes that object's values into those fields and keeps it in cellData. The buttons then hand
 * that same object to the commands given to the constructor.
 */
using Xamarin.Forms;
using NorneRix.Framework;
using NorneRix.DataObjects;

namespace NorneRix.App {
    public class PendingChallengeCell : ViewCell {
        Label nameLabel;
        Label expiresLabel;
        Label creator;
        Image defaultThumbImage;
        Image verified;
        Button btAccept;
        Button btDeny;

        private FormsImageView thumbImageView;

        string days;
        /// <summary>
        /// Supplied by the caller and run with the row's BetVM as the parameter; both stay null
        /// when the parameterless constructor is used.
        /// </summary>
        Command acceptCommand, denyCommand;
        /// <summary>
        /// Set on every binding context change, and null when the context is not a BetVM; the
        /// button commands read it at tap time.
        /// </summary>
        BetVM cellData;

        /// <summary>
        /// Each row reports taps through the two shared commands, so one handler can serve every
        /// row and tell rows apart by the BetVM it receives.
        /// </summary>
        public PendingChallengeCell (Command acceptCommand, Command denyCommand) : base() {
            this.acceptCommand = acceptCommand;
            this.denyCommand = denyCommand;

            defaultThumbImage = new Image {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The placeholder image takes its source from the binding context's imageIcon property
            // rather than from a fixed file.
            defaultThumbImage.SetBinding (Image.SourceProperty, "imageIcon");

            // The chained assignment sets both width and height to 100, matching the size
            // requested for thumbImageView.
            defaultThumbImage.WidthRequest = defaultThumbImage.HeightRequest = 100;
            thumbImageView = new FormsImageView { 
                HeightRequest = 100,
                WidthRequest = 100,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                DefaultImage = defaultThumbImage
            };

            // These helpers assign nameLabel, creator, verified, expiresLabel, btAccept and btDeny
            // as a side effect, so they must run here. OnBindingContextChanged dereferences those
            // fields without null checks.
            var details = CreateDetailsLayout ();
            var actionLayout = CreateActionLayout ();

            var layout = new StackLayout {
                Padding = new Thickness (0, 0),
                Orientation = StackOrientation.Horizontal,
                Children = { 
                    thumbImageView, 
                    details,
                    actionLayout
                }
            };

            View = layout;
        }

        /// <summary>
        /// Matches the other constructor except that the placeholder gets a blue background and no
        /// commands are stored. The accept and deny buttons still render, but their
        /// null-conditional calls make taps do nothing.
        /// </summary>
        public PendingChallengeCell () : base() {
            defaultThumbImage = new Image {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb (43, 129, 221)
            };
            defaultThumbImage.SetBinding (Image.SourceProperty, "imageIcon");

            defaultThumbImage.WidthRequest = defaultThumbImage.HeightRequest = 100;
            thumbImageView = new FormsImageView { 
                HeightRequest = 100,
                WidthRequest = 100,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                DefaultImage = defaultThumbImage
            };

            var details = CreateDetailsLayout ();
            var actionLayout = CreateActionLayout ();

            var layout = new StackLayout {
                Padding = new Thickness (0, 0),
                Orientation = StackOrientation.Horizontal,
                Children = { 
                    thumbImageView, 
                    details,
                    actionLayout
                }
            };

            View = layout;
        }

        private StackLayout CreateCreatorLayout(){
            var by = new FormsLabel {
                Text="by",
                Style = AppMasterStyle.PendingChallengeCellByLabel
            };

            creator = new FormsLabel {
                FontSize = 13,
                LineBreakMode = LineBreakMode.TailTruncation,
                XAlign=TextAlignment.Start,
                Style = AppMasterStyle.PendingChallengeCellUserLabel
            };

            // The file name comes from ResourceHelper using a screen name, an image name and an
            // extension, instead of being written inline.
            verified = new Image () {
                Source = new FileImageSource {
                    File = ResourceHelper.GetImageName ("profile", "verified", ".png")
                }
            };

            // These bindings read CreatorFullName and ShowVerified, while OnBindingContextChanged
            // assigns the same properties from Bet.Customer.Name and Bet.Customer.Verified.
            creator.SetBinding (Label.TextProperty, "CreatorFullName");
            verified.SetBinding (Image.IsVisibleProperty, "ShowVerified");

            return new StackLayout {
                Padding = new Thickness (0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,  
                VerticalOptions = LayoutOptions.CenterAndExpand,  
                Orientation = StackOrientation.Horizontal, 
                Children = { 
                    by, 
                    creator,
                    verified 
                }
            };
        }

        private StackLayout CreateNameLayout(){
            nameLabel = new FormsLabel {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Style = AppMasterStyle.PendingChallengeCellTitleLabel
            };

            nameLabel.SetBinding (Label.TextProperty, "Title");

            return new StackLayout {
                Padding = new Thickness (0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,  
                VerticalOptions = LayoutOptions.CenterAndExpand,  
                Orientation = StackOrientation.Horizontal, 
                Children = { 
                    nameLabel
                }
            };
        }

        private StackLayout CreateExpireLayout(){
            var clockIconPanel = new Image () {
                Source = ResourceHelper.GetImageName ("createchallengeview", "clock_icon", ".png"),
                HorizontalOptions = LayoutOptions.StartAndExpand
            };

            expiresLabel = new FormsLabel {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = AppMasterStyle.PendingChallengeCellDurationLabel
            };

            return new StackLayout {
                Padding = new Thickness (0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,  
                VerticalOptions = LayoutOptions.StartAndExpand,  
                Orientation = StackOrientation.Horizontal, 
                Children = { 
                    clockIconPanel, 
                    expiresLabel
                }
            };
        }

        private StackLayout CreateDetailsLayout () {
            var creatorLayout = CreateCreatorLayout ();
            var nameLayout = CreateNameLayout ();
            var expireLayout = CreateExpireLayout ();

            return new StackLayout {
                Padding = new Thickness (0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = {
                    creatorLayout,
                    nameLayout,
                    expireLayout
                }
            };
        }

        /// <summary>
        /// The accept and deny buttons are fixed at 50 by 50 with transparent backgrounds, so only
        /// their images show.
        /// </summary>
        StackLayout CreateActionLayout () {
            btAccept = new Button {
                Image = "invitecontacts_check_copy_2",
                Text = "    ",
                MinimumWidthRequest = 50,
                MinimumHeightRequest = 50,
                WidthRequest = 50,
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.StartAndExpand,  
                VerticalOptions = LayoutOptions.CenterAndExpand,  
                BackgroundColor = Color.Transparent
            };

            // The lambda reads cellData when the button is tapped, not when it is created. A
            // recycled row therefore passes its current BetVM, and a tap before any binding
            // context passes null.
            btAccept.Command = new Command (() => {
                acceptCommand?.Execute (cellData);
            });

            btDeny = new Button {
                Image = "newsfeedcommentspanel_comment_close_button",
                Text = "   ",
                MinimumWidthRequest = 50,
                MinimumHeightRequest = 50,
                WidthRequest = 50,
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.EndAndExpand,  
                VerticalOptions = LayoutOptions.CenterAndExpand,  
                BackgroundColor = Color.Transparent
            };

            btDeny.Command = new Command (() => {
                denyCommand?.Execute (cellData);
            });

            return new StackLayout {
                Spacing = 0, 
                Orientation = StackOrientation.Horizontal,  
                HorizontalOptions = LayoutOptions.EndAndExpand,  
                VerticalOptions = LayoutOptions.CenterAndExpand,  
                Children = { 
                    btAccept, 
                    btDeny
                }
            };
        }

        /// <summary>
        /// Calling the base first lets the bindings set in the helpers update before the direct
        /// assignments below.
        /// </summary>
        protected override void OnBindingContextChanged(){
            base.OnBindingContextChanged ();

            cellData = BindingContext as BetVM;

            // For a null or non-BetVM context, the method stops before touching any control, so
            // the labels keep whatever the bindings last gave them.
            if (cellData == null)
                return;

            nameLabel.Text = cellData?.Bet?.Title?.Text;

            // A null Title or Bet yields a null Url for the image view.
            thumbImageView.Url = cellData?.Bet?.Title?.ThumbnailUrl;

            // Only cellData is null-checked in this chain; Helpers is dereferenced directly.
            expiresLabel.Text = cellData?.Helpers.EndingText;

            creator.Text = cellData?.Bet?.Customer?.Name;

            // Comparing the nullable result with true maps a missing Bet, a missing Customer or a
            // false Verified to hidden. For example, Customer == null gives null == true, which is
            // false.
            verified.IsVisible = cellData?.Bet?.Customer?.Verified == true;
        }
    }
}
