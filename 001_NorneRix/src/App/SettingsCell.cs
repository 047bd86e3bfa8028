/*
 * Builds a table row that shows the context's Label text beside an arrow image. The arrow is
 * hidden when the row's context is a SettingsCellViewModel for LoginPage.
 */
using Xamarin.Forms;

using NorneRix.Framework;
using NorneRix.DataObjects;
using Flurry.Analytics;

namespace NorneRix.App
{
	public class SettingsCell:ViewCell
	{
		FormsLabel OptionLabel;
		Image imgArrow;

		public SettingsCell()
		{
			OptionLabel = new FormsLabel
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				FontFamily = AppMasterStyle.AppFontFamilyRegular,
				FontSize = 17,
				TextColor = Color.Black
			};
			OptionLabel.SetBinding(Label.TextProperty, new Binding("Label"));

			imgArrow = new Image
			{ 
				Source = "preview_tableview_acessory", 
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.EndAndExpand,
			};

			View = new StackLayout { 
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 14,
				Padding = new Thickness(30,10,15,10),
				Children = {
					OptionLabel,
					imgArrow
				}
			};
		}

		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();

			// Nothing here sets the arrow visible again. Once hidden, it stays hidden for this
			// cell even if a later context is of another type.
			if (BindingContext != null && BindingContext is SettingsCellViewModel<LoginPage>) {
				imgArrow.IsVisible = false;
			}
		}
	}
}
