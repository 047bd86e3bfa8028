// Stands in for Mono.Android's Android.Widget.AbsoluteLayout (android.widget.AbsoluteLayout): places
// each child at the x and y of its layout parameters, at their width and height.
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/AbsoluteLayout", DoNotGenerateAcw = true)]
	public class AbsoluteLayout : ViewGroup
	{
		public AbsoluteLayout (Context context) : base (context)
		{
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			for (int i = 0; i < ChildCount; i++) {
				var child = GetChildAt (i);
				var lp = child.LayoutParameters as LayoutParams;
				if (lp == null)
					continue;
				int w = lp.Width < 0 ? r - l : lp.Width, h = lp.Height < 0 ? b - t : lp.Height;
				child.Layout (PaddingLeft + lp.X, PaddingTop + lp.Y, PaddingLeft + lp.X + w, PaddingTop + lp.Y + h);
			}
		}

		[Register ("android/widget/AbsoluteLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams (int width, int height, int x, int y) : base (width, height)
			{
				X = x;
				Y = y;
			}

			public int X { get; set; }
			public int Y { get; set; }
		}
	}
}
