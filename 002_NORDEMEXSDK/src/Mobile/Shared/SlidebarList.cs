/*
 * A Xamarin.Forms list for a grouped menu. Group headers use MenuGroupHeaderCell, and each item
 * becomes a MenuCell holding a one-cell grid with a centred grey bold label bound to the item's
 * Text.
 */
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
	public class SlidebarList : ListView
	{
	public SlidebarList ()
	{
	    HasUnevenRows = true;
	    IsGroupingEnabled = true;

	    GroupHeaderTemplate = new DataTemplate (typeof(MenuGroupHeaderCell));

	    // The factory runs once per created cell, so each row gets its own label and grid.
	    ItemTemplate = new DataTemplate (() => {
	        MenuCell s = new MenuCell ();

	        var label = new Label {
	            FontFamily = "HelveticaNeue-Bold",
	            FontSize = 16,
	            TextColor = Color.FromRgb (173, 173, 173)
	        };

	        // Binds to the Text property of each item's binding context.
	        label.SetBinding (Label.TextProperty, new Binding ("Text", stringFormat: "{0}"));
	        label.HorizontalOptions = LayoutOptions.CenterAndExpand;
	        label.VerticalOptions = LayoutOptions.CenterAndExpand;

	        var layout = new Grid ();

	        layout.RowDefinitions.Add (new RowDefinition { Height = new GridLength (1, GridUnitType.Star) });
	        layout.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) });

	        layout.Children.Add (label);

	        s.View = layout;
	        // Honoured because HasUnevenRows is enabled above.
	        s.Height = 48;
	        return s;
	    });
	}
	}

	/// <summary>
	/// Adds nothing to ViewCell; the item template sets its View and Height.
	/// </summary>
	public class MenuCell : ViewCell
	{
	public MenuCell ()
	{
	}
	}
}
