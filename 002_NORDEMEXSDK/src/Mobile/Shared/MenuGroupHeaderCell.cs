/*
 * Supplies the pieces of a grouped menu list. MenuGroupHeaderCell draws a group header whose label
 * is bound to a Title property. MenuItemsGroup is a titled group that enumerates its Items list.
 * TiledImage is a view carrying only a bindable ImageSource string.
 */
using System;
using Xamarin.Forms;
using System.Collections;
using System.Collections.Generic;

namespace NORDEMEX.SDK.Mobile.Shared
{
	public class MenuGroupHeaderCell : ViewCell
	{
		public MenuGroupHeaderCell ()
		{
			var label = new Label {
				YAlign = TextAlignment.Center
			};
			label.FontFamily = "HelveticaNeue-Bold";
			label.FontSize = 12;
			label.TextColor = Color.FromRgb (102, 102, 102);
			label.HorizontalOptions = LayoutOptions.FillAndExpand;
			label.VerticalOptions = LayoutOptions.FillAndExpand;
			// Binds to Title on the cell's binding context, which MenuItemsGroup supplies.
			label.SetBinding (Label.TextProperty, "Title");

			var stackLayout = new StackLayout { Padding = new Thickness(5,0,0,0) };
			stackLayout.Children.Add (label);

			View = stackLayout;
			Height = 31;
		}
	}

	public class MenuItemsGroup: IEnumerable<MenuItem> {

		public MenuItemsGroup(string title) {
			Title = title;
			Items = new List<MenuItem> ();
		}

		public string Title { get; private set;}

		public List<MenuItem> Items {get;set;}

		#region IEnumerable implementation

		/// <summary>
		/// Items is read at each call, so a replaced list is seen by later enumerations, and a null
		/// Items throws here.
		/// </summary>
		IEnumerator<MenuItem> IEnumerable<MenuItem>.GetEnumerator ()
		{
			return Items.GetEnumerator ();
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return Items.GetEnumerator ();
		}

		#endregion
	}

	public class TiledImage: View 
	{
		public TiledImage ()
		{
		}

		public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create<TiledImage, string> (p => p.ImageSource, String.Empty);
		public string ImageSource
		{
			get { return (string)GetValue (ImageSourceProperty); }
			set { SetValue (ImageSourceProperty, value); }
		}
	}
}
