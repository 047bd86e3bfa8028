// Stands in for Mono.Android's Android.Graphics.Typeface and PaintFlags (android.graphics.Typeface,
// Paint's flags): a font, by its family (a system one or one made from a font file in the assets)
// and style.
using System;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Typeface", DoNotGenerateAcw = true)]
	public class Typeface : Java.Lang.Object
	{
		public static readonly Typeface Default = new Typeface ("sans-serif", TypefaceStyle.Normal);

		Typeface (string familyName, TypefaceStyle style)
		{
			FamilyName = familyName;
			Style = style;
		}

		public string FamilyName { get; private set; }
		public TypefaceStyle Style { get; private set; }

		public static Typeface Create (string familyName, TypefaceStyle style)
		{
			return new Typeface (familyName ?? Default.FamilyName, style);
		}

		public static Typeface Create (Typeface family, TypefaceStyle style)
		{
			return new Typeface ((family ?? Default).FamilyName, style);
		}

		// The font of a font file in the assets; a missing file throws, as on Android.
		public static Typeface CreateFromAsset (AssetManager mgr, string path)
		{
			using (mgr.Open (path))
				return new Typeface (System.IO.Path.GetFileNameWithoutExtension (path), TypefaceStyle.Normal);
		}
	}

	[Flags]
	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldItalic = 3,
	}

	[Flags]
	public enum PaintFlags
	{
		AntiAlias = 1,
		FilterBitmap = 2,
		UnderlineText = 8,
		StrikeThruText = 16,
		SubpixelText = 128,
	}

	[Register ("android/graphics/Point", DoNotGenerateAcw = true)]
	public class Point : Java.Lang.Object
	{
		public Point (int x, int y)
		{
			X = x;
			Y = y;
		}

		public int X { get; set; }
		public int Y { get; set; }
	}
}
