// Stands in for Xamarin.Forms.Platform.Android.CellRenderer: makes the Android row view of a Forms
// cell. GetCell hands the cell to GetCellCore, which a cell's renderer overrides; the base shows a
// text cell's text and detail, and any other cell as an empty row.
using Android.Content;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Internals;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	public class CellRenderer : IRegisterable
	{
		// The renderer registered for the cell's type, else this base one.
		internal static CellRenderer For (Cell cell)
		{
			return Registrar.Registered.GetHandlerForObject<CellRenderer> (cell) ?? new CellRenderer ();
		}

		public AView GetCell (Cell item, AView convertView, ViewGroup parent, Context context)
		{
			return GetCellCore (item, convertView, parent, context);
		}

		protected virtual AView GetCellCore (Cell item, AView convertView, ViewGroup parent, Context context)
		{
			var layout = new LinearLayout (context) { Orientation = Orientation.Vertical };
			var textCell = item as TextCell;
			if (textCell != null) {
				layout.AddView (new TextView (context) { Text = textCell.Text ?? string.Empty });
				if (!string.IsNullOrEmpty (textCell.Detail))
					layout.AddView (new TextView (context) { Text = textCell.Detail });
			}
			return layout;
		}
	}
}
