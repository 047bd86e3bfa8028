// Stands in for Mono.Android's Android.Widget.RelativeLayout and LayoutRules (android.widget.RelativeLayout):
// children placed by rules relative to the layout and to each other. The rules are kept; here a
// child is placed in the padded area by its parent-alignment rules and margins, at its own size or
// filling the layout.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context)
		{
		}

		internal override ViewGroup.LayoutParams NewLayoutParams (int width, int height)
		{
			return new LayoutParams (width, height);
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			int width = r - l - PaddingLeft - PaddingRight, height = b - t - PaddingTop - PaddingBottom;
			for (int i = 0; i < ChildCount; i++) {
				var child = GetChildAt (i);
				var lp = child.LayoutParameters as LayoutParams;
				var margins = child.LayoutParameters as MarginLayoutParams;
				int w = child.LayoutParameters == null || child.LayoutParameters.Width == ViewGroup.LayoutParams.MatchParent ? width
					: child.LayoutParameters.Width == ViewGroup.LayoutParams.WrapContent ? child.MeasuredWidth : child.LayoutParameters.Width;
				int h = child.LayoutParameters == null || child.LayoutParameters.Height == ViewGroup.LayoutParams.MatchParent ? height
					: child.LayoutParameters.Height == ViewGroup.LayoutParams.WrapContent ? child.MeasuredHeight : child.LayoutParameters.Height;
				int x = PaddingLeft + (margins?.LeftMargin ?? 0), y = PaddingTop + (margins?.TopMargin ?? 0);
				// Only parent-alignment and centering rules are applied here; sibling rules such
				// as Below or RightOf are stored but never used, while Android places the child
				// against the anchored sibling.
				if (lp != null && lp.HasRule (LayoutRules.AlignParentRight))
					x = PaddingLeft + width - w - lp.RightMargin;
				else if (lp != null && (lp.HasRule (LayoutRules.CenterHorizontal) || lp.HasRule (LayoutRules.CenterInParent)))
					x = PaddingLeft + (width - w) / 2;
				if (lp != null && lp.HasRule (LayoutRules.AlignParentBottom))
					y = PaddingTop + height - h - lp.BottomMargin;
				else if (lp != null && (lp.HasRule (LayoutRules.CenterVertical) || lp.HasRule (LayoutRules.CenterInParent)))
					y = PaddingTop + (height - h) / 2;
				child.Layout (x, y, x + w, y + h);
			}
		}

		[Register ("android/widget/RelativeLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int> ();

			public LayoutParams (int w, int h) : base (w, h)
			{
			}

			public void AddRule (LayoutRules verb)
			{
				rules [verb] = -1;
			}

			// A rule relative to the sibling of that id.
			public void AddRule (LayoutRules verb, int anchor)
			{
				rules [verb] = anchor;
			}

			public bool HasRule (LayoutRules verb)
			{
				return rules.ContainsKey (verb);
			}
		}
	}

	public enum LayoutRules
	{
		LeftOf = 0,
		RightOf = 1,
		Above = 2,
		Below = 3,
		AlignBaseline = 4,
		AlignLeft = 5,
		AlignTop = 6,
		AlignRight = 7,
		AlignBottom = 8,
		AlignParentLeft = 9,
		AlignParentTop = 10,
		AlignParentRight = 11,
		AlignParentBottom = 12,
		CenterInParent = 13,
		CenterHorizontal = 14,
		CenterVertical = 15,
	}
}
