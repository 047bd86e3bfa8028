// Stands in for Mono.Android's Android.Widget.LinearLayout (android.widget.LinearLayout): lays its
// children out one after another, across (horizontal) or down (vertical).
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context)
		{
		}

		public Orientation Orientation { get; set; }

		public float WeightSum { get; set; } = -1;

		public GravityFlags Gravity { get; private set; } = GravityFlags.Top | GravityFlags.Left;

		public void SetGravity (GravityFlags gravity)
		{
			Gravity = gravity;
		}

		public void SetHorizontalGravity (GravityFlags horizontalGravity)
		{
			Gravity = (Gravity & GravityFlags.FillVertical) | (horizontalGravity & GravityFlags.FillHorizontal);
		}

		public void SetVerticalGravity (GravityFlags verticalGravity)
		{
			Gravity = (Gravity & GravityFlags.FillHorizontal) | (verticalGravity & GravityFlags.FillVertical);
		}

		internal override ViewGroup.LayoutParams NewLayoutParams (int width, int height)
		{
			return new LayoutParams (width, height);
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			int x = PaddingLeft, y = PaddingTop;
			int width = r - l - PaddingLeft - PaddingRight, height = b - t - PaddingTop - PaddingBottom;
			for (int i = 0; i < ChildCount; i++) {
				var child = GetChildAt (i);
				var lp = child.LayoutParameters;
				// Unlike Android, weights, margins and gravity are not used. A match_parent or
				// wrap_content child takes its measured size along the axis and the whole padded
				// size across it.
				int w = lp == null || lp.Width < 0 ? (Orientation == Orientation.Horizontal ? child.MeasuredWidth : width) : lp.Width;
				int h = lp == null || lp.Height < 0 ? (Orientation == Orientation.Vertical ? child.MeasuredHeight : height) : lp.Height;
				child.Layout (x, y, x + w, y + h);
				if (Orientation == Orientation.Horizontal)
					x += w;
				else
					y += h;
			}
		}

		[Register ("android/widget/LinearLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height)
			{
			}

			public float Weight { get; set; }
		}
	}

	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1,
	}
}
