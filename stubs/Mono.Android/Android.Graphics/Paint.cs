// Stands in for Mono.Android's Android.Graphics.Paint (android.graphics.Paint): how shapes are
// drawn (colour, style, stroke width, path effect). Nothing is drawn here; the paint keeps its settings.
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Paint", DoNotGenerateAcw = true)]
	public class Paint : Java.Lang.Object
	{
		Style style = Style.Fill;

		public Paint ()
		{
		}

		public Color Color { get; set; } = Color.Black;
		public PaintFlags Flags { get; set; }
		public Typeface Typeface { get; set; } = Typeface.Default;
		public float TextSize { get; set; } = 12;
		public Align TextAlign { get; set; } = Align.Left;
		public bool AntiAlias { get; set; }
		public float StrokeWidth { get; set; }
		public PathEffect PathEffect { get; private set; }

		public void SetStyle (Style style)
		{
			this.style = style;
		}

		public Style GetStyle ()
		{
			return style;
		}

		public PathEffect SetPathEffect (PathEffect effect)
		{
			PathEffect = effect;
			return effect;
		}

		public Typeface SetTypeface (Typeface typeface)
		{
			Typeface = typeface;
			return typeface;
		}

		// Text metrics for a plain sans-serif face: glyphs 0.55 of the size wide, ascent 0.93, descent
		// 0.24 of the size.
		public float Ascent ()
		{
			return -0.93f * TextSize;
		}

		public float Descent ()
		{
			return 0.24f * TextSize;
		}

		public float MeasureText (string text)
		{
			return (text ?? string.Empty).Length * 0.55f * TextSize;
		}

		// The box of text [start, end) drawn at the origin on its baseline.
		public void GetTextBounds (string text, int start, int end, Rect bounds)
		{
			bounds.Set (0, (int) System.Math.Floor (Ascent ()), (int) System.Math.Ceiling (MeasureText (text.Substring (start, end - start))), (int) System.Math.Ceiling (Descent ()));
		}

		public enum Align
		{
			Left,
			Center,
			Right,
		}

		public enum Style
		{
			Fill,
			Stroke,
			FillAndStroke,
		}
	}

	[Register ("android/graphics/PathEffect", DoNotGenerateAcw = true)]
	public class PathEffect : Java.Lang.Object
	{
	}

	// Dashes: on and off lengths taken in turn from intervals, starting phase into the pattern.
	[Register ("android/graphics/DashPathEffect", DoNotGenerateAcw = true)]
	public class DashPathEffect : PathEffect
	{
		public DashPathEffect (float[] intervals, float phase)
		{
			Intervals = intervals;
			Phase = phase;
		}

		public float[] Intervals { get; private set; }
		public float Phase { get; private set; }
	}
}
