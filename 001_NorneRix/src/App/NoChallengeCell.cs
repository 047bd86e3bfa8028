/*
 * Builds an empty-state cell with a 250 by 250 placeholder image above a centred message. The type
 * code 'J', 'P' or 'I' picks a fixed message; any other char falls back to a message that depends
 * on whether the profile belongs to the current user and whether entries are shown. The image and
 * label are finally placed in a centred vertical StackLayout that becomes the cell's View.
 */
using Xamarin.Forms;

namespace NorneRix.App
{
    public class NoChallengeCell : ViewCell
    {

        public NoChallengeCell (char challengeType,bool IsCurrentUser,bool ShowEntries)
        {
			// The four branches cover every combination of the two flags, so createText is always
			// replaced; the empty start satisfies definite assignment for the compiler.
			string createText = string.Empty;

			if (IsCurrentUser && !ShowEntries) {
				// Embedded newline characters force the line breaks seen in the label, with word
				// wrap handling any further breaks.
				createText = "You haven't created\n any Challenges. Go create one now.";
			} else if (!IsCurrentUser && !ShowEntries) {
				createText = "This user has not created any Challenges yet.";
			} else if (IsCurrentUser && ShowEntries) {
				createText = "You haven't created\n any Responses. Go create one now.";
			} else if (!IsCurrentUser && ShowEntries) {
				createText = "This user has not created any Responses yet.";
			}

			string joinedText = "You haven't joined\n any Challenges yet.";
			string privateChalText = "You haven't been invited to\n any Challenges yet.\nTell your friends to invite\n you to a private Challenge.";
			string inboxText = "Your inbox is empty.\n\nEnter Challenges to catch the attention of Verifed Users who may send you a private video message!";

			string text;
			// Codes are compared case-sensitively, so 'j' or any unlisted char falls through to
			// createText.
			if (challengeType == 'J')
				text = joinedText;
			else if (challengeType == 'P')
				text = privateChalText;
			else if (challengeType == 'I')
				text = inboxText;
			else
				text = createText;


			var imageView = new Image { 
                Source = "channeldetailview_no_challenge",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 250,
                WidthRequest = 250
            };

            var label = new Label {
                Text = text,
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = 20,
				FontFamily = AppMasterStyle.AppFontFamilyRegular,
                XAlign = TextAlignment.Center,
                YAlign = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 250,
                HeightRequest = 250

            };

            var stack = new RelativeLayout(){
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // For a parent 390 wide and 600 high, the image's x and y become (390-250)/2 = 70 and
            // (600-250)/2 = 175, centring the 250-unit square.
            stack.Children.Add(imageView,
                Constraint.RelativeToParent((parent) =>
            {
                return (parent.Width - 250) / 2;
            }),
                Constraint.RelativeToParent((parent) =>
            {
                return (parent.Height - 250) / 2;
            })
            );

            // The label gets the same origin as the image, so within this RelativeLayout the text
            // overlays the image rather than sitting below it.
            stack.Children.Add(label,
               Constraint.RelativeToParent((parent) =>
           {
               return (parent.Width - 250) / 2;
           }),
               Constraint.RelativeToParent((parent) =>
           {
			   return      (parent.Height - 250) / 2;
           })
           );

			var mainStack = new StackLayout()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Children = {
					imageView, label
				}
			};

			// In the StackLayout the image comes first and the label below it, both centred
			// horizontally.
			View = mainStack;
        }
    }
}
