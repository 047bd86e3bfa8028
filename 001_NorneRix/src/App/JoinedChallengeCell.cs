/*
 * Builds a list cell for a joined challenge: a 100-unit thumbnail on the left and, on the right, a
 * vertical stack of a creator row, a title-and-status grid and an expiry row. The constructor
 * builds the layout once through the Create helpers, which store the labels, images and button in
 * fields. OnBindingContextChanged then fills those fields from a BetVM, picks the status button's
 * style and text from the bet, and rewires the button's click to open a ManageBetPage for that
 * bet. The click handler is kept in a field so each new context detaches the previous handler
 * before attaching its own.
 */
using System;
using NorneRix.DataObjects;
using NorneRix.Framework;
using Xamarin.Forms;
using ImageCircle.Forms.Plugin.Abstractions;

namespace NorneRix.App
{

	public class JoinedChallengeCell : ViewCell
	{
		Label nameLabel;
		Label expiresLabel;
		Label creator;
		Image defaultThumbImage;
		FormsImageView thumbImageView;
        Image verified;
		string days;
        Button status;
        /// <summary>
        /// Handler currently attached to status.Clicked, held so the next binding change can remove
        /// it.
        /// </summary>
        EventHandler statusClicked;

        public JoinedChallengeCell ()
		{
            defaultThumbImage = new Image { HorizontalOptions = LayoutOptions.FillAndExpand };
            defaultThumbImage.SetBinding(Image.SourceProperty, new Binding("imageIcon"));
            defaultThumbImage.WidthRequest = defaultThumbImage.HeightRequest = 100;

            // Shows the image at Url, set on each binding change, with defaultThumbImage as its
            // fallback.
            thumbImageView = new FormsImageView {
                HeightRequest = 100, 
                WidthRequest = 100, 
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Start, 
                DefaultImage = defaultThumbImage,
            }; 

            // Building the details layout also assigns nameLabel, creator, verified, expiresLabel
            // and status, which OnBindingContextChanged writes to, so it must run before any
            // binding context arrives.
            var contentLayout = CreateDetailsLayout ();

			View = new StackLayout {
                Padding = new Thickness(0 , 0),
                Orientation = StackOrientation.Horizontal,
				Children = { thumbImageView, contentLayout }
			};
		}

        StackLayout CreateCreatorLayout()
        {
            var byLabel = new FormsLabel { Text = "by", Style = AppMasterStyle.JoinChallengeCellByLabel };
            creator = new FormsLabel{ 
                FontSize = 13, 
                LineBreakMode = LineBreakMode.TailTruncation, 
                XAlign = TextAlignment.Start, 
                Style = AppMasterStyle.JoinChallengeCellUserLabel,
            };
			// The checkmark is shown or hidden per bet from the customer's Verified flag.
			verified = new Image {Source = new FileImageSource {File = ResourceHelper.GetImageName("profile", "verified", ".png"),}};
            creator.SetBinding(Label.TextProperty, "CreatorFullName");
            verified.SetBinding(Image.IsVisibleProperty, "ShowVerified");

            return new StackLayout{
                Padding = new Thickness(0, 5, 0, 0), 
                HorizontalOptions = LayoutOptions.StartAndExpand, 
                VerticalOptions = LayoutOptions.CenterAndExpand, 
                Orientation = StackOrientation.Horizontal,
                Children = {
                    byLabel,
                    creator,
					verified,
                },
            };
        }


        Grid CreateNameLayout()
        {
            nameLabel = new FormsLabel{
				HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Style = AppMasterStyle.JoinChallengeCellTitleLabel,
                LineBreakMode = LineBreakMode.WordWrap,
            };

            var statusLayout = CreateStatusLayout();
            nameLabel.SetBinding(Label.TextProperty, "Title");

            // Two 5-star columns split the width evenly, with the title on the left and the status
            // button on the right.
            var nameLayout = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,

                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) },
                },
            };
            
            nameLayout.Children.Add(nameLabel, 0, 0);
            nameLayout.Children.Add(statusLayout, 1, 0);

            return nameLayout;
        }

        StackLayout CreateExpireLayout()
        {
            var clockIcon = new Image { Source = ResourceHelper.GetImageName("createchallengeview", "clock_icon", ".png"), HorizontalOptions = LayoutOptions.StartAndExpand};
            expiresLabel = new FormsLabel {
				HorizontalOptions = LayoutOptions.FillAndExpand, 
                Style = AppMasterStyle.JoinChallengeCellDurationLabel,
            };

            // The clock icon sits to the left of the expiry text.
            return new StackLayout{
                Padding = new Thickness(0, 0), 
                HorizontalOptions = LayoutOptions.StartAndExpand, 
                VerticalOptions = LayoutOptions.StartAndExpand, 
                Orientation = StackOrientation.Horizontal,
                Children = {
                    clockIcon ,expiresLabel
                    ,                }
            };
        }


        StackLayout CreateDetailsLayout()
        {
            var creatorLayout = CreateCreatorLayout();
            var nameLayout = CreateNameLayout();
			var expireLayout = CreateExpireLayout();

            // Rows stack top to bottom as creator, title with status, then expiry, with no spacing
            // between them.
            return new StackLayout {
                Padding = new Thickness(0, 5),
                Spacing = 0,
                Orientation = StackOrientation.Vertical,
                Children = { creatorLayout, nameLayout,expireLayout }
            };
        }
          StackLayout CreateStatusLayout()
          {
              // The style set here is replaced on every binding change according to the bet's
              // status.
              status = new FormsFontButton{
                  HorizontalOptions = LayoutOptions.EndAndExpand, 
                  VerticalOptions = LayoutOptions.CenterAndExpand,
                  Style = AppMasterStyle.ProfileSelectedButtonStyle,
                      WidthRequest=120,
              };

              return new StackLayout
              {
                  Padding = new Thickness(0, 0, 5, 0),
                  HorizontalOptions= LayoutOptions.EndAndExpand,
                  Children = {
                    status
                    }
              };
          }


        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
			// A null or non-BetVM context returns early and leaves the cell showing its previous
			// values.
			var bet = BindingContext as BetVM;
			if (bet == null)
				return;
            nameLabel.Text = bet?.Bet?.Title?.Text;
            thumbImageView.Url = bet?.Bet?.Title?.ThumbnailUrl;
            expiresLabel.Text = bet.Helpers.EndingText;
            creator.Text = bet?.Bet?.Customer?.Name;
            // A missing customer or bet hides the checkmark rather than showing it.
            verified.IsVisible = bet?.Bet?.Customer?.Verified ?? false;
            // Approved and Completed bets get the unselected look; every other status gets the
            // selected look.
            if (bet.Bet.Status== BetStatus.Approved ||  bet.Bet.Status == BetStatus.Completed )
            {
                status.Style = AppMasterStyle.JoinUnselectedButtonStyle;
            }
            else
            {
                status.Style = AppMasterStyle.JoinSelectedButtonStyle;
            }
            // A recorded winner response takes precedence over the response count.
            if (bet?.Bet?.WinnerResponse!=null)
            {
				status.Text = "Winner";
            }
            else
            {
				// A null EdgeData or count makes the comparison false, so it falls to "Respond";
				// for example, a count of 0 shows "Respond" and 3 shows "Responded".
				if (bet?.Bet?.EdgeData?.ResponsesCount > 0)
					status.Text = "Responded";
				else
					status.Text = "Respond";
            }
			// Without this removal, each rebinding would stack another handler and one tap would
			// push several pages.
			if (statusClicked != null)
				status.Clicked -= statusClicked;
			// The lambda captures this binding's bet, so a tap opens the page for the bet shown
			// when the cell was last bound.
			statusClicked = async (sender, e) => {
				var page = new ManageBetPage(bet);
                await NavigationHelper.SetDetailPageAsync(page, NavTransitionStyle.Push);
            };
			status.Clicked += statusClicked;
        }
    }
}
