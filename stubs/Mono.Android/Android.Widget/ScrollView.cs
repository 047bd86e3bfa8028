// Stands in for Mono.Android's Android.Widget.ScrollView (android.widget.ScrollView): a frame whose
// one child scrolls vertically as a finger drags it; a smooth scroll lands at once, as nothing
// animates here.
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/ScrollView", DoNotGenerateAcw = true)]
	public class ScrollView : FrameLayout
	{
		public ScrollView (Context context) : base (context)
		{
		}

		public bool SmoothScrollingEnabled { get; set; } = true;

		// The scroll stays within the child's height less the view's own.
		public override void ScrollTo (int x, int y)
		{
			var child = GetChildAt (0);
			int maxY = child == null ? 0 : System.Math.Max (0, child.Height - Height);
			base.ScrollTo (x, System.Math.Max (0, System.Math.Min (maxY, y)));
		}

		float downY;
		int downScrollY;

		public override bool OnTouchEvent (MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down) {
				downY = e.GetY ();
				downScrollY = ScrollY;
			} else if (e.Action == MotionEventActions.Move) {
				ScrollTo (0, downScrollY + (int) (downY - e.GetY ()));
			}
			return true;
		}

		public void SmoothScrollTo (int x, int y)
		{
			ScrollTo (x, y);
		}
	}
}
