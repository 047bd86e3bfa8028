/*
 * Builds a one-row header strip that shows a content item's title, the word "by", the creator's
 * name and a verified badge, all filled by bindings against whatever BindingContext the view
 * receives. When that context is a ContentViewModel, the creator label also becomes tappable and
 * sends the bound Creator value to the view model's CreatorPressed command.
 */
using NorneRix.Framework;
using NorneRix.DataObjects;
using Xamarin.Forms;

namespace NorneRix.App
{
	public class ResponseHeader:ContentView
	{
		ContentViewModel contentVM;
		FormsLabel title;
		FormsLabel by;
		FormsLabel creator;
		Image verified;
		StackLayout topRow;
		Grid grid;
		public ResponseHeader()
		{

			title = new FormsLabel
			{
				Style = AppMasterStyle.AppTitleStyle,
				LineBreakMode = LineBreakMode.NoWrap,
				VerticalOptions = LayoutOptions.Center,
				
			};

			by = new FormsLabel
			{
				Text = "by",
				Style = AppMasterStyle.AppTitleStyle,
				LineBreakMode = LineBreakMode.HeadTruncation,
				LineCount = 1,
				VerticalOptions = LayoutOptions.Center
			};

			creator = new FormsLabel
			{
				Style = AppMasterStyle.AppTitleBoldStyle,
				LineCount = 2,
				LineBreakMode = LineBreakMode.WordWrap,
				VerticalOptions = LayoutOptions.Center
			};

			verified = new Image
			{
				Source = new FileImageSource
				{
					File = ResourceHelper.GetImageName("profile","verified")
				}
			};

			topRow = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Padding = 0
			};
			topRow.Children.Add(title);
			topRow.Children.Add(by);
			topRow.Children.Add(creator);
			topRow.Children.Add(verified);

			// Black at 0.2 alpha lets whatever lies behind the header show through, darkened.
			grid = new Grid
			{
				Padding = new Thickness(8, 0, 8, 0),
				BackgroundColor = Color.FromRgba(0, 0, 0, .2),
				RowSpacing = 0.0,
				ColumnSpacing = 0.0,
				HeightRequest = BetCommentCellStyle.HeaderHeight
			};
			grid.Children.Add(topRow, 0, 0);

			title.SetBinding(Label.TextProperty, "Title");
			creator.SetBinding(Label.TextProperty, "CreatorFullName");
			verified.SetBinding(VisualElement.IsVisibleProperty,"ShowVerified");

			Content = grid;
		} 

		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();

			contentVM = BindingContext as ContentViewModel;

			if(contentVM==null)
			{
				return;
			}
			var tap = new TapGestureRecognizer
			{
				Command= contentVM.CreatorPressed
			};
			tap.SetBinding (TapGestureRecognizer.CommandParameterProperty, "Creator");
			// Clearing first keeps a single recognizer when the context changes again, as when the
			// view is rebound. A context that is not a ContentViewModel returns early and leaves
			// the previous recognizer in place.
			creator.GestureRecognizers.Clear ();
			creator.GestureRecognizers.Add (tap);
		}
	}
}
