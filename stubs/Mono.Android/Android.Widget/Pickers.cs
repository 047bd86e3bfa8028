// Stands in for Mono.Android's Android.Widget.NumberPicker, TimePicker, TextSwitcher and GridLayout
// (android.widget): a value picked from a range (shown by its displayed values), an hour and
// minute, a text that switches, and a grid of cells placed by row and column specs. They keep their
// values; the user sets them through the same members.
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/NumberPicker", DoNotGenerateAcw = true)]
	public class NumberPicker : LinearLayout
	{
		int value;

		public NumberPicker (Context context) : base (context)
		{
		}

		public int MinValue { get; set; }
		public int MaxValue { get; set; }
		public bool WrapSelectorWheel { get; set; } = true;
		public string[] DisplayedValues { get; private set; }

		// Kept within MinValue..MaxValue.
		public int Value {
			get { return value; }
			// Values outside the range are clamped to the nearer bound and WrapSelectorWheel is
			// ignored; Android wraps them round the range when the wheel wraps, so MaxValue + 1
			// gives MinValue there.
			set { this.value = System.Math.Max (MinValue, System.Math.Min (MaxValue, value)); }
		}

		public void SetDisplayedValues (string[] displayedValues)
		{
			DisplayedValues = displayedValues;
		}
	}

	[Register ("android/widget/TimePicker", DoNotGenerateAcw = true)]
	public class TimePicker : FrameLayout
	{
		public TimePicker (Context context) : base (context)
		{
		}

		/// <summary>
		/// Starts at 0:00 here; Android's TimePicker starts at the current time of day.
		/// </summary>
		public Java.Lang.Integer CurrentHour { get; set; } = Java.Lang.Integer.ValueOf (0);
		public Java.Lang.Integer CurrentMinute { get; set; } = Java.Lang.Integer.ValueOf (0);
		public bool Is24HourView { get; private set; }

		public void SetIs24HourView (Java.Lang.Boolean is24HourView)
		{
			Is24HourView = is24HourView;
		}
	}

	[Register ("android/widget/TextSwitcher", DoNotGenerateAcw = true)]
	public class TextSwitcher : FrameLayout
	{
		public TextSwitcher (Context context) : base (context)
		{
		}

		public string Text { get; private set; }

		public void SetText (string text)
		{
			// Only stores the text: no child view receives it and nothing switches, unlike
			// Android, which sets it on the next view and shows that view.
			Text = text;
		}
	}

	[Register ("android/widget/GridLayout", DoNotGenerateAcw = true)]
	public class GridLayout : ViewGroup
	{
		public static readonly Alignment Center = new Alignment ();

		public GridLayout (Context context) : base (context)
		{
		}

		public int RowCount { get; set; }
		public int ColumnCount { get; set; }

		public static Spec InvokeSpec (int start, Alignment alignment)
		{
			return new Spec (start, alignment);
		}

		// Each cell at its own size, columns as wide as their widest cell, rows as high as their highest.
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			var widths = new int[System.Math.Max (ColumnCount, 1)];
			var heights = new int[System.Math.Max (RowCount, 1)];
			for (int pass = 0; pass < 2; pass++) {
				for (int i = 0; i < ChildCount; i++) {
					var child = GetChildAt (i);
					var lp = child.LayoutParameters as LayoutParams;
					int row = System.Math.Min (lp?.RowSpec.Start ?? 0, heights.Length - 1), column = System.Math.Min (lp?.ColumnSpec.Start ?? 0, widths.Length - 1);
					int w = System.Math.Max (child.MinimumWidth, lp != null && lp.Width > 0 ? lp.Width : child.MeasuredWidth);
					int h = System.Math.Max (child.MinimumHeight, lp != null && lp.Height > 0 ? lp.Height : child.MeasuredHeight);
					if (pass == 0) {
						widths [column] = System.Math.Max (widths [column], w);
						heights [row] = System.Math.Max (heights [row], h);
						continue;
					}
					int x = PaddingLeft, y = PaddingTop;
					for (int c = 0; c < column; c++)
						x += widths [c];
					for (int rr = 0; rr < row; rr++)
						y += heights [rr];
					// Each child is stretched over its whole cell, and its spec's Alignment is
					// never read; Android's GridLayout places a child by that alignment, so Center
					// keeps it at its own size in the middle of the cell.
					child.Layout (x, y, x + widths [column], y + heights [row]);
				}
			}
		}

		public class Alignment : Java.Lang.Object
		{
		}

		public class Spec : Java.Lang.Object
		{
			internal Spec (int start, Alignment alignment)
			{
				Start = start;
				Alignment = alignment;
			}

			public int Start { get; private set; }
			public Alignment Alignment { get; private set; }
		}

		[Register ("android/widget/GridLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (Spec rowSpec, Spec columnSpec) : base (WrapContent, WrapContent)
			{
				RowSpec = rowSpec;
				ColumnSpec = columnSpec;
			}

			public Spec RowSpec { get; private set; }
			public Spec ColumnSpec { get; private set; }
		}
	}
}
