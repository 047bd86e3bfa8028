// Stands in for Xamarin.Forms.Platform.Android.ListViewRenderer, TableViewRenderer and
// TableViewModelRenderer: a Forms ListView or TableView shown as an Android ListView whose rows are
// made by the cells' renderers. A table's rows are its sections' titles, each followed by the
// section's cells.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Views;
using Xamarin.Forms.Internals;
using AListView = Android.Widget.ListView;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	/// <summary>
	/// Each adapter makes row views on demand through CellRenderer.For; the list's adapter
	/// refreshes whenever the templated items raise CollectionChanged.
	/// </summary>
	public class ListViewRenderer : ViewRenderer<ListView, AListView>
	{
		public ListViewRenderer (Context context) : base (context)
		{
		}

		public ListViewRenderer ()
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<ListView> e)
		{
			base.OnElementChanged (e);
			if (e.OldElement != null)
				((INotifyCollectionChanged) ((ITemplatedItemsView<Cell>) e.OldElement).TemplatedItems).CollectionChanged -= OnItemsChanged;
			if (e.NewElement != null) {
				if (Control == null)
					SetNativeControl (new AListView (Context));
				((INotifyCollectionChanged) ((ITemplatedItemsView<Cell>) e.NewElement).TemplatedItems).CollectionChanged += OnItemsChanged;
				// No item click handler is set, so taps neither select rows nor raise ItemTapped
				// as they do in Xamarin.Forms; headers, footers and pull-to-refresh are not shown
				// either.
				Control.Adapter = new CellsAdapter (Context, ((ITemplatedItemsView<Cell>) e.NewElement).TemplatedItems);
			}
		}

		void OnItemsChanged (object sender, NotifyCollectionChangedEventArgs e)
		{
			(Control?.Adapter as CellsAdapter)?.NotifyDataSetChanged ();
		}

		sealed class CellsAdapter : global::Android.Widget.BaseAdapter<object>
		{
			readonly Context context;
			readonly IReadOnlyList<Cell> cells;

			public CellsAdapter (Context context, IReadOnlyList<Cell> cells)
			{
				this.context = context;
				this.cells = cells;
			}

			public override int Count {
				get { return cells.Count; }
			}

			public override object this [int position] {
				get { return cells [position]; }
			}

			public override long GetItemId (int position)
			{
				return position;
			}

			public override AView GetView (int position, AView convertView, ViewGroup parent)
			{
				return CellRenderer.For (cells [position]).GetCell (cells [position], convertView, parent, context);
			}
		}
	}

	public class TableViewRenderer : ViewRenderer<TableView, AListView>
	{
		public TableViewRenderer (Context context) : base (context)
		{
		}

		public TableViewRenderer ()
		{
		}

		protected virtual TableViewModelRenderer GetModelRenderer (AListView listView, TableView view)
		{
			return new TableViewModelRenderer (Context, listView, view);
		}

		protected override void OnElementChanged (ElementChangedEventArgs<TableView> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement != null) {
				if (Control == null)
					SetNativeControl (new AListView (Context));
				Control.Adapter = GetModelRenderer (Control, e.NewElement);
			}
		}
	}

	public class TableViewModelRenderer : global::Android.Widget.BaseAdapter<object>
	{
		readonly Context context;
		readonly TableView view;

		/// <summary>
		/// The listView argument is ignored here, so taps on table cells raise nothing, unlike
		/// Xamarin.Forms, which handles item clicks through it.
		/// </summary>
		public TableViewModelRenderer (Context context, AListView listView, TableView view)
		{
			this.context = context;
			this.view = view;
		}

		// Each section's title row, then its cells.
		IEnumerable<object> Rows {
			get { return view.Root.SelectMany (section => new object[] { section.Title }.Concat (section)); }
		}

		public override int Count {
			get { return Rows.Count (); }
		}

		public override object this [int position] {
			get { return Rows.ElementAtOrDefault (position); }
		}

		public override long GetItemId (int position)
		{
			return position;
		}

		public override AView GetView (int position, AView convertView, ViewGroup parent)
		{
			var row = this [position];
			var cell = row as Cell ?? new TextCell { Text = row as string };
			return CellRenderer.For (cell).GetCell (cell, convertView, parent, context);
		}
	}
}
