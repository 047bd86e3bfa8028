using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;

namespace NorneRix.App
{
	/// <summary>
	/// A row of the friend picker for a CustomerViewModel: avatar, name and a check mark while the
	/// friend is picked to be invited.
	/// </summary>
	public class StyledCustomerImageCell : ViewCell
	{
		public StyledCustomerImageCell()
		{
			var avatar = new CircleImage { HeightRequest = 44, WidthRequest = 44, Aspect = Aspect.AspectFill };
			avatar.SetBinding(Image.SourceProperty, "AvatarSource");

			var name = new Label { Style = AppMasterStyle.PeopleNameStyle, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
			name.SetBinding(Label.TextProperty, "Name");

			var invited = new Label { Text = "\u2713", VerticalOptions = LayoutOptions.Center };
			invited.SetBinding(VisualElement.IsVisibleProperty, "InviteFriend");

			View = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(10, 5),
				Children = { avatar, name, invited }
			};
		}
	}
}
