// Stands in for Mono.Android's Android.Widget.HorizontalScrollView (android.widget.HorizontalScrollView):
// a frame whose one child scrolls across.
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView (Context context) : base (context)
		{
		}

		// The scroll stays within the child's width less the view's own.
		public override void ScrollTo (int x, int y)
		{
			var child = GetChildAt (0);
			int maxX = child == null ? 0 : System.Math.Max (0, child.Width - Width);
			base.ScrollTo (System.Math.Max (0, System.Math.Min (maxX, x)), y);
		}
	}
}
