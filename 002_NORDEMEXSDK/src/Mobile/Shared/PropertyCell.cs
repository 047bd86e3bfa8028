/*
 * Builds a list row that shows a colored bar, a one-line label and a next-page arrow side by side.
 * Every visual value is bound by property name to the item set as the cell's BindingContext. The
 * constructor picks a platform resource prefix and has IResourceNaming format the arrow's resource
 * name.
 */
using System;
using Xamarin.Forms;
using System.Windows;
using System.Linq.Expressions;

namespace NORDEMEX.SDK.Mobile.Shared
{
	class PropertyCell : CustomCell
	{
		/// <summary>
		/// Shared by all instances and incremented on each construction; the constructor logs the
		/// running total.
		/// </summary>
		static int cells = 0;
		public PropertyCell ():base (Color.FromRgb(193, 179, 215))
		{
			Console.WriteLine ("ProperyCells: " + ++cells);
			var rn = DependencyService.Get<IResourceNaming> ();
			var basePath = Device.OnPlatform ("NORDEMEX.SDK.iOSUnified.Resources.Controls.VizList.", "NORDEMEX.SDK.Android.Resources.", string.Empty);

			var label = new Label 
			{ 
				YAlign = TextAlignment.Center, 
				HorizontalOptions = LayoutOptions.FillAndExpand, 
				LineBreakMode = LineBreakMode.TailTruncation 
			}; 


			label.SetBinding(Label.TextColorProperty, "Foreground");
			label.SetBinding(Label.TextProperty, "Text");
			label.SetBinding(Label.FontSizeProperty, "FontSize");

			// The bar stays 25 units wide, and its color comes from the item's
			// ColorCodeBackground.
			var leftIndicatorBar = new BoxView{WidthRequest=25, };

			leftIndicatorBar.SetBinding (BoxView.BackgroundColorProperty, "ColorCodeBackground", BindingMode.Default, null);

			var nextArrowResourcePath = rn.FormatResourceName(string.Format("{0}VizList_arrow.png", basePath));
			var nextArrowResource = ImageSource.FromResource(nextArrowResourcePath);
			var nextPageImage = new Image { Source = nextArrowResource };
			// The arrow shows only while the item's IsPathPending is true.
			nextPageImage.SetBinding (Image.IsVisibleProperty, "IsPathPending", BindingMode.Default, null);

			ContentView view = new ContentView { 
				BackgroundColor = Color.White, 
				Padding = new Thickness (8, 8, 4, 8), 
				Content = new StackLayout { 
					Orientation = StackOrientation.Horizontal, 
					Children = {
						leftIndicatorBar,
						label,
						nextPageImage,

					} 
				} 
			};

			View = view;

		}

	}
}
