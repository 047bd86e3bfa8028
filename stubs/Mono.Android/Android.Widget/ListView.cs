// Stands in for Mono.Android's Android.Widget adapter views (android.widget.AdapterView, AbsListView,
// ListView) and adapters (IAdapter, IListAdapter, BaseAdapter, BaseAdapter<T>,
// BaseExpandableListAdapter): a scrolling list of rows that an adapter makes. When laid out, the
// list asks its adapter for the rows from the first visible one down to its bottom (no row views
// are recycled here); scrolling moves the rows and tells the scroll listener and Scroll handlers.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		int ViewTypeCount { get; }
		Java.Lang.Object GetItem (int position);
		long GetItemId (int position);
		int GetItemViewType (int position);
		View GetView (int position, View convertView, ViewGroup parent);
	}

	public interface IListAdapter : IAdapter
	{
	}

	[Register ("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		internal event EventHandler DataSetChanged;

		public abstract int Count { get; }

		public virtual int ViewTypeCount {
			get { return 1; }
		}

		public abstract Java.Lang.Object GetItem (int position);

		public abstract long GetItemId (int position);

		public virtual int GetItemViewType (int position)
		{
			return 0;
		}

		public abstract View GetView (int position, View convertView, ViewGroup parent);

		public virtual void NotifyDataSetChanged ()
		{
			DataSetChanged?.Invoke (this, EventArgs.Empty);
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this [int position] { get; }

		public override Java.Lang.Object GetItem (int position)
		{
			return this [position] as Java.Lang.Object;
		}
	}

	[Register ("android/widget/BaseExpandableListAdapter", DoNotGenerateAcw = true)]
	public abstract class BaseExpandableListAdapter : Java.Lang.Object
	{
		public abstract int GroupCount { get; }
		public abstract bool HasStableIds { get; }
		public abstract Java.Lang.Object GetChild (int groupPosition, int childPosition);
		public abstract long GetChildId (int groupPosition, int childPosition);
		public abstract int GetChildrenCount (int groupPosition);
		public abstract View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		public abstract Java.Lang.Object GetGroup (int groupPosition);
		public abstract long GetGroupId (int groupPosition);
		public abstract View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		public abstract bool IsChildSelectable (int groupPosition, int childPosition);
	}

	[Register ("android/widget/AdapterView", DoNotGenerateAcw = true)]
	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView (Context context) : base (context)
		{
		}

		public int FirstVisiblePosition { get; protected set; }

		// Nothing here taps a native list's rows: the event is never raised.
		public event EventHandler<ItemClickEventArgs> ItemClick { add { } remove { } }

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; private set; }
			public View View { get; private set; }
			public int Position { get; private set; }
			public long Id { get; private set; }
		}
	}

	public enum ScrollState
	{
		Idle = 0,
		TouchScroll = 1,
		Fling = 2,
	}

	[Register ("android/widget/AbsListView", DoNotGenerateAcw = true)]
	public abstract class AbsListView : AdapterView
	{
		IOnScrollListener scrollListener;
		IListAdapter adapter;

		protected AbsListView (Context context) : base (context)
		{
		}

		public Drawable Selector { get; set; }

		public event EventHandler<ScrollEventArgs> Scroll;

		public virtual IListAdapter Adapter {
			get { return adapter; }
			set {
				if (adapter is BaseAdapter old)
					old.DataSetChanged -= HandleDataSetChanged;
				adapter = value;
				if (adapter is BaseAdapter added)
					added.DataSetChanged += HandleDataSetChanged;
				FillRows ();
			}
		}

		void HandleDataSetChanged (object sender, EventArgs e)
		{
			FillRows ();
		}

		/// <summary>
		/// Android calls OnScroll at once when the listener is set. This stub calls it only on a
		/// later scroll.
		/// </summary>
		public void SetOnScrollListener (IOnScrollListener l)
		{
			scrollListener = l;
		}

		public void SmoothScrollBy (int distance, int duration)
		{
			// The list jumps at once and ignores duration, where Android animates over that time.
			// It also stops at the top but not past the last row.
			ScrollTo (ScrollX, Math.Max (0, ScrollY + distance));
		}

		protected override void OnScrollChanged (int l, int t, int oldl, int oldt)
		{
			base.OnScrollChanged (l, t, oldl, oldt);
			FillRows ();
			int total = adapter?.Count ?? 0;
			// Only OnScroll is called. OnScrollStateChanged never is in this stub, where Android
			// reports each change of scroll state.
			scrollListener?.OnScroll (this, FirstVisiblePosition, ChildCount, total);
			Scroll?.Invoke (this, new ScrollEventArgs (this, FirstVisiblePosition, ChildCount, total));
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			FillRows ();
		}

		// The rows that show: from the first whose bottom is below the top of the list, down to its bottom.
		void FillRows ()
		{
			RemoveAllViews ();
			FirstVisiblePosition = 0;
			if (adapter == null)
				return;
			int y = -ScrollY;
			for (int position = 0; position < adapter.Count && y < Height; position++) {
				var row = adapter.GetView (position, null, this);
				if (row == null)
					continue;
				int height = RowHeight (row);
				if (y + height > 0) {
					if (ChildCount == 0)
						FirstVisiblePosition = position;
					AddView (row);
					row.Layout (0, y, Width, y + height);
				}
				y += height;
			}
		}

		int RowHeight (View row)
		{
			var lp = row.LayoutParameters;
			if (lp != null && lp.Height >= 0)
				return lp.Height;
			row.Measure (MeasureSpec.MakeMeasureSpec (Width, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec (0, MeasureSpecMode.Unspecified));
			return row.MeasuredHeight;
		}

		[Register ("android/widget/AbsListView$OnScrollListener", "", "Android.Widget.AbsListView/IOnScrollListenerInvoker")]
		public interface IOnScrollListener : IJavaObject
		{
			void OnScroll (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged (AbsListView view, ScrollState scrollState);
		}

		public class ScrollEventArgs : EventArgs
		{
			public ScrollEventArgs (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
			{
				View = view;
				FirstVisibleItem = firstVisibleItem;
				VisibleItemCount = visibleItemCount;
				TotalItemCount = totalItemCount;
			}

			public AbsListView View { get; private set; }
			public int FirstVisibleItem { get; private set; }
			public int VisibleItemCount { get; private set; }
			public int TotalItemCount { get; private set; }
		}

		[Register ("android/widget/AbsListView$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams (int w, int h) : base (w, h)
			{
			}
		}
	}

	[Register ("android/widget/ListView", DoNotGenerateAcw = true)]
	public class ListView : AbsListView
	{
		public ListView (Context context) : base (context)
		{
		}

		public Drawable Divider { get; set; }

		/// <summary>
		/// DividerHeight adds no space between rows here, while Android puts it between each pair.
		/// Divider is not drawn.
		/// </summary>
		public int DividerHeight { get; set; } = 1;

		// Scrolls the row at that position to the top.
		public void SetSelection (int position)
		{
			int y = 0;
			for (int i = 0; Adapter != null && i < position && i < Adapter.Count; i++) {
				var lp = Adapter.GetView (i, null, this)?.LayoutParameters;
				// Android puts that row at the top whatever the row heights are. Here only fixed
				// heights add up, so with three wrap_content rows before position 3, y stays 0 and
				// the list does not move.
				y += lp != null && lp.Height > 0 ? lp.Height : 0;
			}
			ScrollTo (0, y);
		}
	}
}
