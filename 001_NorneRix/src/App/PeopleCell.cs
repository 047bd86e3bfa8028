/*
 * Lays out one row of a people list in a four-column grid: a 44-unit circular avatar, an 8-unit
 * gap, the name with a verified badge, and a follow button. Every varying value comes from the
 * row's binding context through the paths AvatarSource, Name, ShowVerified, FollowCommand and
 * ShowImage. The grid is built once in the constructor and set as the cell's View, so a new
 * context changes only the bound values, not the layout.
 */
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using NorneRix.Framework;


namespace NorneRix.App
{
	public class PeopleCell : ViewCell
	{
        
        FormsLabel name;
        FormsLabel follower;
        FormsLabel following;

        Image profileImage;
        Image verified;
        CircleImage profileImageView;
        StackLayout userLayout ;
        FormsFontButton followBtn;
        Grid view;

        /// <summary>
        /// Static, so the avatar column width is read from QuickSelectionListStyle.RowHeight once
        /// for the type rather than once per cell.
        /// </summary>
        static readonly double avatarSize =  QuickSelectionListStyle.RowHeight;

		public PeopleCell ()
		{
            view = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(8,8,8,8),
                ColumnDefinitions = {
                    new ColumnDefinition
                    {
                        // The first column is as wide as a list row is high, while the circle
                        // image inside it requests only 44 by 44.
                        Width = new GridLength(avatarSize)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(8)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(1, GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    }
                }
            };
								
			profileImage = new Image{VerticalOptions = LayoutOptions.CenterAndExpand,
                 HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.FromHex("f5f5f5"),
                Source = ImageSource.FromFile("profile_blankimage"),
            };

            profileImageView = new CircleImage
            {
                HeightRequest = 44,
                WidthRequest = 44,
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFill
            };
            profileImageView.SetBinding(Image.SourceProperty, "AvatarSource");

            // HeightRequest 44 matches the avatar's height, and with centred vertical text
            // alignment the name lines up with the avatar's middle.
            name = new FormsLabel
            {
                Style = AppMasterStyle.PeopleNameStyle,
                YAlign = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalOptions=LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 44               
            };
			name.SetBinding (Label.TextProperty, "Name");

            // The badge image is fixed; only its visibility changes, through the ShowVerified
            // binding.
            verified = new Image{ Source = new FileImageSource { File = ResourceHelper.GetImageName ("profile", "verified", ".png") }};
            verified.SetBinding(Image.IsVisibleProperty, "ShowVerified");

            userLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { name, verified }
            };

            // The add-button file set here is only the starting image, because the ShowImage
            // binding below replaces it once the context supplies a value.
            followBtn = new FormsFontButton
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.End,
                Style = AppMasterStyle.PreLogInFacebookButtonStyle,
                Image = ResourceHelper.GetImageName("signinsignup", "pic_add_button", ".png"),
                WidthRequest = 40,
                HeightRequest = 40
            };

            followBtn.SetBinding(FormsFontButton.CommandProperty, new Binding("FollowCommand"));
            followBtn.SetBinding(FormsFontButton.ImageProperty, new Binding("ShowImage"));


            // Column 1 stays empty as the 8-unit spacer; the name stack takes the star column and
            // the follow button the auto-sized last column, all in row 0.
            view.Children.Add(profileImageView, 0, 0);

            view.Children.Add(userLayout, 2, 0);
            view.Children.Add(followBtn, 3, 0);

            // Same 44 by 44 request as in the CircleImage initializer.
            profileImageView.WidthRequest = 44;
            profileImageView.HeightRequest = 44;

			this.View = view;
		}

    }
}
