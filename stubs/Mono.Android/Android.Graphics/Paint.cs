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
