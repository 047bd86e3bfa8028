// Stands in for Mono.Android's Android.Views.ViewGroup (android.view.ViewGroup): a view that holds
// child views in drawing order (the last on top), with their layout parameters.
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract partial class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View> ();

		protected ViewGroup (Context context) : base (context)
		{
		}

		protected ViewGroup (Context context, Android.Util.IAttributeSet attrs) : base (context)
		{
		}

		public DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;

		public void AddView (View child, LayoutParams @params)
		{
			child.LayoutParameters = @params;
			AddView (child, -1);
		}

		// The layout parameters of this group's kind (for a child inflated from XML).
		internal virtual LayoutParams NewLayoutParams (int width, int height)
		{
			return new MarginLayoutParams (width, height);
		}

		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		IViewParent IViewParent.Parent {
			get { return Parent; }
		}

		public int ChildCount {
			get { return children.Count; }
		}

		public View GetChildAt (int index)
		{
			return index >= 0 && index < children.Count ? children [index] : null;
		}

		public void AddView (View child)
		{
			AddView (child, -1);
		}

		// A child can have one parent only; index -1 adds it on top.
		public void AddView (View child, int index)
		{
			if (child.Parent != null)
				throw new Java.Lang.IllegalStateException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			if (index < 0)
				children.Add (child);
			else
				children.Insert (index, child);
			child.Parent = this;
		}

		public void RemoveView (View view)
		{
			RemoveViewAt (children.IndexOf (view));
		}

		public void RemoveViewAt (int index)
		{
			if (index < 0 || index >= children.Count)
				return;
			var child = children [index];
			children.RemoveAt (index);
			child.Parent = null;
			child.OnDetachedFromWindow ();
		}

		public void RemoveAllViews ()
		{
			while (children.Count > 0)
				RemoveViewAt (children.Count - 1);
		}

		public override View FindViewById (int id)
		{
			var found = base.FindViewById (id);
			for (int i = 0; found == null && i < children.Count; i++)
				found = children [i].FindViewById (id);
			return found;
		}

		protected abstract override void OnLayout (bool changed, int l, int t, int r, int b);

		public LayoutTransition LayoutTransition { get; set; }

		public bool ClipChildren { get; private set; } = true;

		public void SetClipChildren (bool clipChildren)
		{
			ClipChildren = clipChildren;
		}

		protected virtual bool DrawChild (Canvas canvas, View child, long drawingTime)
		{
			child.Draw (canvas);
			return false;
		}

		// The child that took the touch's Down, which gets the rest of the gesture.
		View touchTarget;

		// Unless the group intercepts it, a touch goes to the topmost visible child under it (in
		// that child's coordinates) that takes its Down, and the rest of the gesture to that child
		// wherever the finger goes; a touch no child takes is the group's own.
		public override bool DispatchTouchEvent (MotionEvent e)
		{
			var action = e.ActionMasked;
			if (action == MotionEventActions.Down)
				touchTarget = null;
			if (OnInterceptTouchEvent (e))
				touchTarget = null;
			else if (action == MotionEventActions.Down) {
				for (int i = children.Count - 1; i >= 0 && touchTarget == null; i--) {
					var child = children [i];
					float x = e.GetX () + ScrollX - child.Left, y = e.GetY () + ScrollY - child.Top;
					if (child.Visibility == ViewStates.Visible && x >= 0 && y >= 0 && x < child.Width && y < child.Height && DispatchTo (child, e))
						touchTarget = child;
				}
				if (touchTarget != null)
					return true;
			} else if (touchTarget != null) {
				var child = touchTarget;
				if (action == MotionEventActions.Up || action == MotionEventActions.Cancel)
					touchTarget = null;
				return DispatchTo (child, e);
			}
			return base.DispatchTouchEvent (e);
		}

		bool DispatchTo (View child, MotionEvent e)
		{
			float dx = ScrollX - child.Left, dy = ScrollY - child.Top;
			e.OffsetLocation (dx, dy);
			bool handled = child.DispatchTouchEvent (e);
			e.OffsetLocation (-dx, -dy);
			return handled;
		}

		public virtual bool OnInterceptTouchEvent (MotionEvent ev)
		{
			return false;
		}

		[Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
		public class LayoutParams : Java.Lang.Object
		{
			public const int FillParent = -1;
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		[Register ("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height)
			{
			}

			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }

			public void SetMargins (int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}
}
