/*
 * Builds a tag list row as a one-row, four-column Grid: a check mark, an icon, a label taking the
 * remaining width and a next-page arrow. Every shown value, including the row background and the
 * widths of the three fixed columns, is bound by property name to the item set as BindingContext.
 * OnBindingContextChanged copies that context onto the column definitions, so their width bindings
 * follow the current item.
 */
using System;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
	
	class TagCell : CustomCell
	{
		/// <summary>
		/// Shared by all instances and incremented and logged on each construction.
		/// </summary>
		static int cells = 0;
		ColumnDefinition checkColumn;
		ColumnDefinition iconColumn;
		ColumnDefinition arrowColumn;

		public TagCell():base (Color.FromRgb(195, 206, 217))
		{
			Console.WriteLine ("TagCells: " + ++cells);
			var rn = DependencyService.Get<IResourceNaming> ();
			var basePath = Device.OnPlatform ("NORDEMEX.SDK.iOSUnified.Resources.Controls.VizList.", "NORDEMEX.SDK.Android.Resources.", string.Empty);

			var checkedImageResourcePath = rn.FormatResourceName(string.Format("{0}VizList_checkmark_checked.png", basePath));
			var checkedImageResource = ImageSource.FromResource(checkedImageResourcePath);
			var checkedImage = new Image { Source = checkedImageResource };
			// The checked and unchecked images both sit in column 0 and overlap; their separate
			// visibility bindings decide which one shows.
			checkedImage.SetBinding (Image.IsVisibleProperty, "IsCheckedIconVisible", BindingMode.Default, null);

			var uncheckedImageResourcePath = rn.FormatResourceName(string.Format("{0}VizList_checkmark_unchecked.png", basePath));
			var uncheckedImageResource = ImageSource.FromResource(uncheckedImageResourcePath);
			var uncheckedImage = new Image { Source = uncheckedImageResource };
			uncheckedImage.SetBinding (Image.IsVisibleProperty, "IsUncheckedIconVisible", BindingMode.Default, null);

			var iconImage = new Image { };
			iconImage.SetBinding (Image.SourceProperty, "Icon", BindingMode.Default, null);

						
			// TextColor White holds only until the Foreground binding below supplies a value.
			var label = new Label
			{
				TextColor = Color.White,
				LineBreakMode = LineBreakMode.TailTruncation,
				YAlign = TextAlignment.Center, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			label.SetBinding (Label.TextProperty, "Text", BindingMode.Default, null); 
			label.SetBinding (Label.TextColorProperty, "Foreground", BindingMode.Default, null); 
			label.SetBinding (Label.FontSizeProperty, "FontSize", BindingMode.Default, null);

			var nextArrowResourcePath = rn.FormatResourceName(string.Format("{0}VizList_arrow.png", basePath));
			var nextArrowResource = ImageSource.FromResource(nextArrowResourcePath);
			var nextPageImage = new Image { Source = nextArrowResource };
			// The arrow is visible only while the item's IsPathPending is true.
			nextPageImage.SetBinding (Image.IsVisibleProperty, "IsPathPending", BindingMode.Default, null);

			Grid.SetColumn (iconImage, 1);
			Grid.SetColumn (label, 2);
			Grid.SetColumn (nextPageImage, 3);
			// Each fixed column starts at 25 units and is then bound to a width on the item, such
			// as CheckColumnWidth; the third column is star-sized, so the label gets whatever
			// width the other three leave.
			checkColumn = new ColumnDefinition { Width= new GridLength(25), };
			checkColumn.SetBinding(ColumnDefinition.WidthProperty, "CheckColumnWidth");
			iconColumn = new ColumnDefinition { Width=new GridLength(25), };
			iconColumn.SetBinding(ColumnDefinition.WidthProperty, "IconColumnWidth");
			arrowColumn = new ColumnDefinition { Width = new GridLength(25), };
			arrowColumn.SetBinding(ColumnDefinition.WidthProperty, "ArrowColumnWidth");
			ContentView view = new ContentView {
				BackgroundColor = Color.White,
				Padding = new Thickness(4),
				Content = new Grid { 
					RowDefinitions = new RowDefinitionCollection {
						new RowDefinition{ Height= new GridLength(1, GridUnitType.Star) }, 
					},ColumnDefinitions=new ColumnDefinitionCollection{
						checkColumn,
						iconColumn,
						new ColumnDefinition{Width= new GridLength(1, GridUnitType.Star) },
						arrowColumn,
					}, 
					Children = { 
						checkedImage, 
						uncheckedImage,
						iconImage,
						label, 
						nextPageImage, 
					} 
				} 
			};

			View = view;
			// Once bound, the item's Background replaces the White set on the ContentView.
			View.SetBinding (Xamarin.Forms.VisualElement.BackgroundColorProperty, "Background");

		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged ();
			// The column width bindings resolve against whatever BindingContext the definitions
			// hold, so it is reassigned here every time the cell gets a new item.
			checkColumn.BindingContext = BindingContext;
			iconColumn.BindingContext = BindingContext;
			arrowColumn.BindingContext = BindingContext;
		}
	}
}
