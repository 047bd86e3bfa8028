// Stands in for Mono.Android's Android.Widget.FrameLayout (android.widget.FrameLayout): stacks its
// children in its padded area, each filling it or at its own size by its gravity.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context)
		{
		}

		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public GravityFlags ForegroundGravity { get; private set; }

		public void SetForegroundGravity (GravityFlags foregroundGravity)
		{
			ForegroundGravity = foregroundGravity;
		}

		internal override ViewGroup.LayoutParams NewLayoutParams (int width, int height)
		{
			return new LayoutParams (width, height);
		}

		protected override void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			int width = right - left - PaddingLeft - PaddingRight, height = bottom - top - PaddingTop - PaddingBottom;
			for (int i = 0; i < ChildCount; i++) {
				var child = GetChildAt (i);
				var lp = child.LayoutParameters;
				var gravity = (lp as LayoutParams)?.Gravity ?? GravityFlags.NoGravity;
				// Unlike Android, a wrap_content child fills the padded area here instead of
				// taking its measured size. Margins are not applied either.
				int w = lp == null || lp.Width < 0 ? width : lp.Width, h = lp == null || lp.Height < 0 ? height : lp.Height;
				int x = PaddingLeft + Offset ((int) gravity & 7, width - w), y = PaddingTop + Offset (((int) gravity >> 4) & 7, height - h);
				child.Layout (x, y, x + w, y + h);
			}
		}

		// Gravity bits per axis: 1 centre, 2 start, 4 end (both: fill).
		static int Offset (int axisGravity, int space)
		{
			if ((axisGravity & 6) == 4)
				return space;
			return (axisGravity & 7) == 1 ? space / 2 : 0;
		}

		[Register ("android/widget/FrameLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height)
			{
			}

			public LayoutParams (int width, int height, GravityFlags gravity) : base (width, height)
			{
				Gravity = gravity;
			}

			public GravityFlags Gravity { get; set; }
		}
	}
}
