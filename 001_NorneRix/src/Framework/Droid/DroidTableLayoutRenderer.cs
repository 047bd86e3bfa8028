/*
 * Shows a table layout without dividers or a selection highlight. Its model renderer skips section
 * headers and maps flat row positions onto section and row indexes. The model asks the table which
 * cell types exist and whether a recycled view must be rebuilt. It refreshes the list whenever the
 * table raises Refreshed and unsubscribes on dispose.
 */
using Android.Content;
using Android.Widget;

using Xamarin.Forms.Platform.Android;

using Color=Android.Graphics.Color;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsTableLayout), typeof(NorneRix.Framework.Droid.DroidTableLayoutRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidTableLayoutRenderer : TableViewRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.TableView> e)
		{
			base.OnElementChanged(e);

            Control.Divider = null;
            Control.DividerHeight = 0;

			var transparentColor = new Android.Graphics.Drawables.ColorDrawable();
			transparentColor.Color = Color.Transparent;
			Control.Selector = transparentColor as Android.Graphics.Drawables.Drawable;
		}

		protected override TableViewModelRenderer GetModelRenderer(ListView listView, Xamarin.Forms.TableView view)
		{
			return new ModelRenderer(Context, listView, view);
		}

		public class ModelRenderer : TableViewModelRenderer
		{
			FormsTableLayout tableView;

			public ModelRenderer(Context context, ListView listView, Xamarin.Forms.TableView view)
				: base(context, listView, view)
			{
				tableView = view as FormsTableLayout;
				tableView.Refreshed += HandleTableViewRefreshed;
			}

			#region overrides
			protected override void Dispose(bool disposing)
			{
				if (disposing && tableView != null)
				{
					tableView.Refreshed -= HandleTableViewRefreshed;
					tableView = null;
				}
				base.Dispose(disposing);
			}
				
			public override int Count
			{
				get {
					// Removes one entry per section so headers are not counted, and is clamped so
					// an empty table never reports a negative count.
					var result = base.Count - tableView.SectionsCount;
					return System.Math.Max(result, 0);
				}
			}

			public override int ViewTypeCount
			{
				get { return tableView.CellTypes.Count; }
			}

			public override object this[int position] {
				get {
					// Walks the sections, subtracting each row count: with sections of 3 and 2
					// rows, position 4 becomes 1 in section 1 and returns that section's second
					// row. Positions past the end give null.
					var sectionCount = tableView.SectionsCount;
					for (int i = 0; i < sectionCount; i++)
					{
						var rowCount = tableView.RowsCount(i);
						if (position < rowCount) {
							return tableView.GetCell(i, position);
						}

						position = position - rowCount;
					}
					return null;
				}
			}

			public override int GetItemViewType(int position)
			{
				var cell = this[position] as Xamarin.Forms.Cell;
				if (cell == null)
					return 0;
				// The view type is the index of the cell's tag in CellTypes, which stays within
				// ViewTypeCount for tags listed there.
				return tableView.CellTypes.IndexOf(cell.GetTag());
			}

			public override global::Android.Views.View GetView(int position, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent)
			{
				var cell = this[position] as Xamarin.Forms.Cell;
				if (cell == null)
				{
					return base.GetView(position, convertView, parent);
				}
				var result = convertView;
				// A recycled view is kept unless the table reports that cells with this tag need
				// converting; after rebuilding, the table is told the conversion happened.
				if (convertView == null || tableView.NeedConvertCell(cell.GetTag()))
				{
					result = base.GetView(position, convertView, parent);
					tableView.OnConvertedCell(cell.GetTag());
				}

				return result;
			}
			#endregion

			#region private methods
			void HandleTableViewRefreshed(object sender, FormsTableLayout.RefreshEventArgs args)
			{
				// Makes the list rebind all rows after the table's content has changed.
				NotifyDataSetChanged();
			}
			#endregion
		}
	}
}
