// Stands in for Mono.Android's Android.Graphics.Drawables (android.graphics.drawable): what a view shows
// as background or image: a colour, a bitmap, a shape (GradientDrawable) or a list of drawables by
// view state. Nothing draws here; a drawable keeps its bounds, colour or bitmap, tiling, colour
// filter and states.
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract class Drawable : Java.Lang.Object
	{
		Rect bounds = new Rect ();

		public ColorFilter ColorFilter { get; private set; }

		public Rect Bounds {
			get { return bounds; }
			set { bounds = value ?? new Rect (); }
		}

		// Without a size of its own, -1.
		public virtual int IntrinsicWidth {
			get { return -1; }
		}

		public virtual int IntrinsicHeight {
			get { return -1; }
		}

		public void SetBounds (int left, int top, int right, int bottom)
		{
			bounds = new Rect (left, top, right, bottom);
		}

		public void SetColorFilter (ColorFilter colorFilter)
		{
			ColorFilter = colorFilter;
		}

		public void SetColorFilter (Color color, PorterDuff.Mode mode)
		{
			ColorFilter = new PorterDuffColorFilter (color, mode);
		}

		// No drawable shares its state with another here, so each is already its own copy.
		public Drawable Mutate ()
		{
			return this;
		}

		public virtual void Draw (Canvas canvas)
		{
		}

		public void InvalidateSelf ()
		{
		}
	}

	[Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
	public class ColorDrawable : Drawable
	{
		public ColorDrawable ()
		{
		}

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

		public override int IntrinsicWidth {
			get { return Bitmap?.Width ?? -1; }
		}

		public override int IntrinsicHeight {
			get { return Bitmap?.Height ?? -1; }
		}

		public void SetTileModeXY (Shader.TileMode xmode, Shader.TileMode ymode)
		{
			TileModeX = xmode;
			TileModeY = ymode;
		}
	}

	// A shape with a fill colour and a stroke (an XML <shape>).
	[Register ("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
	public class GradientDrawable : Drawable
	{
		public GradientDrawable ()
		{
		}

		public Color Color { get; private set; }
		public int StrokeWidth { get; private set; }
		public Color StrokeColor { get; private set; }

		public void SetColor (int argb)
		{
			Color = new Color (argb);
		}

		public void SetStroke (int width, Color color)
		{
			StrokeWidth = width;
			StrokeColor = color;
		}
	}

	// Drawables by view state, in the order added (a negative id: that state off).
	[Register ("android/graphics/drawable/StateListDrawable", DoNotGenerateAcw = true)]
	public class StateListDrawable : Drawable
	{
		readonly List<KeyValuePair<int[], Drawable>> states = new List<KeyValuePair<int[], Drawable>> ();

		public StateListDrawable ()
		{
		}

		public void AddState (int[] stateSet, Drawable drawable)
		{
			states.Add (new KeyValuePair<int[], Drawable> (stateSet, drawable));
		}
	}
}
