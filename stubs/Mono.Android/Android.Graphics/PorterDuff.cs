// Stands in for Mono.Android's Android.Graphics.PorterDuff, ColorFilter and PorterDuffColorFilter:
// a colour blended into what a drawable draws, by a Porter-Duff mode.
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
	public class PorterDuff : Java.Lang.Object
	{
		public enum Mode
		{
			Clear,
			Src,
			Dst,
			SrcOver,
			DstOver,
			SrcIn,
			DstIn,
			SrcOut,
			DstOut,
			SrcAtop,
			DstAtop,
			Xor,
			Darken,
			Lighten,
			Multiply,
			Screen,
			Add,
			Overlay,
		}
	}

	[Register ("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
	public class ColorFilter : Java.Lang.Object
	{
	}

	[Register ("android/graphics/PorterDuffColorFilter", DoNotGenerateAcw = true)]
	public class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter (Color color, PorterDuff.Mode mode)
		{
			Color = color;
			Mode = mode;
		}

		public Color Color { get; private set; }
		public PorterDuff.Mode Mode { get; private set; }
	}
}
