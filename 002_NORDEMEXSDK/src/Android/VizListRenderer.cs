/*
 * Lets a two-finger drag move the VizList: the first pointer's raw movement, converted to
 * density-independent units, is added to the element's AbsoluteLayout bounds. The same handler
 * runs for intercepted and direct touch events, so a two-finger move is taken from the children
 * once it starts.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;

[assembly: ExportRenderer(typeof(NORDEMEX.SDK.Mobile.Shared.VizList), typeof(NORDEMEX.SDK.Android.VizListRenderer))]

namespace NORDEMEX.SDK.Android
{
	public class VizListRenderer : ViewRenderer
	{
		public VizListRenderer()
		{
		}

		float lastX, lastY;

		public override bool OnTouchEvent (MotionEvent e)
		{ 
			HandleTouchEvent (e); 
			return base.OnTouchEvent (e);
		}

		public override  bool OnInterceptTouchEvent (MotionEvent e)
		{
			return HandleTouchEvent (e);
		}

		public bool HandleTouchEvent (MotionEvent e)
		{
			var action = e.ActionMasked;
			var x = e.RawX;
			var y = e.RawY;
			if (action == MotionEventActions.Down)
			{
				lastX = x;
				lastY = y;
			}
			else if (action == MotionEventActions.Move && e.PointerCount == 2)
			{
				var deltaX = (x - lastX) / (Resources.DisplayMetrics.Density);
				var deltaY = (y - lastY) / (Resources.DisplayMetrics.Density);

				var view = Element;
				var bounds = AbsoluteLayout.GetLayoutBounds(view);
				bounds.X += deltaX;
				bounds.Y += deltaY;
				AbsoluteLayout.SetLayoutBounds (view, bounds);

				lastX = x;
				lastY = y;

				// Returning true from interception claims the gesture for this view.
				return true;
			}
			return false;
		}

	}
}
