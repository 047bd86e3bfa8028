// Stands in for Mono.Android's Android.Graphics.Drawables.Drawable, ColorDrawable and BitmapDrawable:
// what a view shows as background or image. Nothing draws here; a drawable keeps its colour or
// bitmap, its tiling and its colour filter.
using Android.Graphics;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract class Drawable : Java.Lang.Object
	{
		public ColorFilter ColorFilter { get; private set; }

		public void SetColorFilter (ColorFilter colorFilter)
		{
			ColorFilter = colorFilter;
		}

		public void SetColorFilter (Color color, PorterDuff.Mode mode)
		{
			ColorFilter = new PorterDuffColorFilter (color, mode);
		}
	}

	[Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
	public class ColorDrawable : Drawable
	{
		public ColorDrawable (Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }
	}

	[Register ("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public Bitmap Bitmap { get; private set; }
		public Shader.TileMode TileModeX { get; private set; }
		public Shader.TileMode TileModeY { get; private set; }

		public void SetTileModeXY (Shader.TileMode xmode, Shader.TileMode ymode)
		{
			TileModeX = xmode;
			TileModeY = ymode;
		}
	}
}
