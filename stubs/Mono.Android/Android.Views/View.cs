// Stands in for Mono.Android's Android.Views.View (android.view.View): a rectangle in the view tree.
// Nothing draws here: a view keeps the state its users set and read back (frame, visibility,
// rotation and pivot, padding, layout parameters, background, id, tag) and hands touches to its
// listeners and OnTouchEvent.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object
	{
		readonly Context context;
		ViewStates visibility = ViewStates.Visible;
		int left, top, right, bottom;

		public View (Context context)
		{
			this.context = context;
		}

		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context Context {
			get { return context; }
		}

		public Resources Resources {
			get { return context?.Resources; }
		}

		public virtual int Id { get; set; }

		public Java.Lang.Object Tag { get; set; }

		public IViewParent Parent { get; internal set; }

		public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

		public Drawable Background { get; set; }

		public bool KeepScreenOn { get; set; }

		public bool Clickable { get; set; }

		public virtual TextAlignment TextAlignment { get; set; }

		public TouchDelegate TouchDelegate { get; set; }

		// A view finds itself by its id; a view group also looks among its descendants.
		public virtual View FindViewById (int id)
		{
			return id == Id ? this : null;
		}

		public T FindViewById<T> (int id) where T : View
		{
			return FindViewById (id) as T;
		}

		#region Frame
		public int Left { get { return left; } }
		public int Top { get { return top; } }
		public int Right { get { return right; } }
		public int Bottom { get { return bottom; } }
		public int Width { get { return right - left; } }
		public int Height { get { return bottom - top; } }

		// Places the view in its parent; a new size is reported to OnSizeChanged, then OnLayout
		// places the children.
		public void Layout (int l, int t, int r, int b)
		{
			int oldWidth = Width, oldHeight = Height;
			bool changed = l != left || t != top || r != right || b != bottom;
			left = l;
			top = t;
			right = r;
			bottom = b;
			if (Width != oldWidth || Height != oldHeight)
				OnSizeChanged (Width, Height, oldWidth, oldHeight);
			OnLayout (changed, l, t, r, b);
		}

		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
		}

		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh)
		{
		}

		public float GetX ()
		{
			return left;
		}

		public float GetY ()
		{
			return top;
		}

		public int ScrollX { get; protected set; }
		public int ScrollY { get; protected set; }

		public virtual void ScrollTo (int x, int y)
		{
			int oldX = ScrollX, oldY = ScrollY;
			ScrollX = x;
			ScrollY = y;
			if (x != oldX || y != oldY)
				OnScrollChanged (x, y, oldX, oldY);
		}

		protected virtual void OnScrollChanged (int l, int t, int oldl, int oldt)
		{
		}

		// Moves the view across, keeping its width.
		public void SetX (float x)
		{
			int width = Width;
			left = (int) x;
			right = left + width;
		}

		// The frame in the parent's coordinates.
		public void GetHitRect (Rect outRect)
		{
			outRect.Set (left, top, right, bottom);
		}

		// The view's top-left corner in the window: the frames of the view and its ancestors,
		// less their scroll offsets. The window fills the screen.
		public void GetLocationInWindow (int[] location)
		{
			float x = 0, y = 0;
			for (View view = this; view != null; view = view.Parent as View) {
				x += view.GetX ();
				y += view.GetY ();
				if (view != this) {
					x -= view.ScrollX;
					y -= view.ScrollY;
				}
			}
			location [0] = (int) x;
			location [1] = (int) y;
		}

		public void GetLocationOnScreen (int[] location)
		{
			GetLocationInWindow (location);
		}
		#endregion

		#region Transformation
		public float Rotation { get; set; }
		public float PivotX { get; set; }
		public float PivotY { get; set; }

		// The rotation about the pivot that maps the view's own coordinates to its parent's
		// (less the frame offset).
		public Matrix Matrix {
			get {
				var matrix = new Matrix ();
				matrix.SetRotate (Rotation, PivotX, PivotY);
				return matrix;
			}
		}
		#endregion

		#region Measure
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		public int MinimumWidth { get; private set; }
		public int MinimumHeight { get; private set; }

		public void SetMinimumWidth (int minWidth)
		{
			MinimumWidth = minWidth;
		}

		public void SetMinimumHeight (int minHeight)
		{
			MinimumHeight = minHeight;
		}

		public void Measure (int widthMeasureSpec, int heightMeasureSpec)
		{
			OnMeasure (widthMeasureSpec, heightMeasureSpec);
		}

		// By default a view takes the size it is offered, or its minimum when offered nothing.
		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			SetMeasuredDimension (DefaultSize (MinimumWidth, widthMeasureSpec), DefaultSize (MinimumHeight, heightMeasureSpec));
		}

		static int DefaultSize (int size, int measureSpec)
		{
			return MeasureSpec.GetMode (measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize (measureSpec);
		}

		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight)
		{
			MeasuredWidth = measuredWidth;
			MeasuredHeight = measuredHeight;
		}

		// A measure spec packs a mode in the top two bits and a size in the rest.
		public static class MeasureSpec
		{
			const int ModeMask = 3 << 30;

			public static int MakeMeasureSpec (int size, MeasureSpecMode mode)
			{
				return (size & ~ModeMask) | ((int) mode & ModeMask);
			}

			public static int GetSize (int measureSpec)
			{
				return measureSpec & ~ModeMask;
			}

			public static MeasureSpecMode GetMode (int measureSpec)
			{
				return (MeasureSpecMode) (measureSpec & ModeMask);
			}
		}
		#endregion

		#region Padding
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }

		public virtual void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}
		#endregion

		#region Visibility
		public virtual ViewStates Visibility {
			get { return visibility; }
			set {
				if (visibility == value)
					return;
				visibility = value;
				OnVisibilityChanged (this, value);
			}
		}

		// Visible, and so are all its ancestors.
		public bool IsShown {
			get {
				for (View view = this; view != null; view = view.Parent as View)
					if (view.Visibility != ViewStates.Visible)
						return false;
				return true;
			}
		}

		protected virtual void OnVisibilityChanged (View changedView, [GeneratedEnum] ViewStates visibility)
		{
		}

		protected internal virtual void OnDetachedFromWindow ()
		{
		}
		#endregion

		#region Drawing
		public void SetBackgroundColor (Color color)
		{
			Background = new ColorDrawable (color);
		}

		public void SetLayerType (LayerType layerType, Paint paint)
		{
			LayerType = layerType;
		}

		public LayerType LayerType { get; private set; }

		public void Invalidate ()
		{
		}

		public void RequestLayout ()
		{
		}

		public virtual void Draw (Canvas canvas)
		{
			OnDraw (canvas);
		}

		protected virtual void OnDraw (Canvas canvas)
		{
		}

		public void SetBackgroundDrawable (Drawable background)
		{
			Background = background;
		}

		// Id 0 clears the background, as on Android.
		public void SetBackgroundResource (int resid)
		{
			Background = resid == 0 ? null : Resources.GetDrawable (resid);
		}

		public float Alpha { get; set; } = 1;

		// The animations land at once here.
		public ViewPropertyAnimator Animate ()
		{
			return new ViewPropertyAnimator (this);
		}

		ViewTreeObserver viewTreeObserver;

		public ViewTreeObserver ViewTreeObserver {
			get { return viewTreeObserver ?? (viewTreeObserver = new ViewTreeObserver ()); }
		}
		#endregion

		#region State
		public virtual bool Enabled { get; set; } = true;
		public virtual bool Pressed { get; set; }
		public bool Focusable { get; set; } = true;
		public bool IsFocused { get; private set; }
		public bool DuplicateParentStateEnabled { get; set; }
		public bool HorizontalScrollBarEnabled { get; set; } = true;
		public bool VerticalScrollBarEnabled { get; set; } = true;

		// The token of the window the view is in (one for the app's window here).
		public Android.OS.IBinder WindowToken {
			get { return Android.OS.Binder.AppWindow; }
		}

		public bool RequestFocus ()
		{
			if (!Focusable || !Enabled || Visibility != ViewStates.Visible)
				return false;
			IsFocused = true;
			return true;
		}

		public void ClearFocus ()
		{
			IsFocused = false;
		}

		public virtual bool OnKeyPreIme (Keycode keyCode, KeyEvent e)
		{
			return false;
		}
		#endregion

		#region Touch
		EventHandler click;

		// As setOnClickListener does, a click listener makes the view clickable.
		public event EventHandler Click {
			add { Clickable = true; click += value; }
			remove { click -= value; }
		}
		public event EventHandler<TouchEventArgs> Touch;
		// Generic motion (a mouse, a joystick) never comes from the phone's touchscreen: the event is never raised.
		public event EventHandler<GenericMotionEventArgs> GenericMotion { add { } remove { } }

		// The touch listeners hear the event first; one that handles it keeps it from OnTouchEvent.
		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			var touch = Touch;
			if (touch != null && Visibility == ViewStates.Visible) {
				var args = new TouchEventArgs (true, e);
				touch (this, args);
				if (args.Handled)
					return true;
			}
			return OnTouchEvent (e);
		}

		// A clickable view takes the whole gesture and is clicked when the finger lifts.
		public virtual bool OnTouchEvent (MotionEvent e)
		{
			if (!Clickable)
				return false;
			if (e.Action == MotionEventActions.Up)
				PerformClick ();
			return true;
		}

		public bool PerformClick ()
		{
			var click = this.click;
			if (click == null)
				return false;
			click (this, EventArgs.Empty);
			return true;
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }
			public MotionEvent Event { get; private set; }
		}

		public class GenericMotionEventArgs : EventArgs
		{
			public GenericMotionEventArgs (bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }
			public MotionEvent Event { get; private set; }
		}
		#endregion
	}
}
