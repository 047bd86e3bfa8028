using System.Collections.Generic;
using Android.Graphics;
using Android.Util;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// The app's custom fonts: a family is the font file fonts/{family}.ttf (or .otf) in the assets,
	/// made once. A family with no font file gives null, which a view takes as its default font.
	/// </summary>
	public class FontHelper
	{
		static readonly FontHelper instance = new FontHelper();
		readonly Dictionary<string, Typeface> typefaces = new Dictionary<string, Typeface>();

		FontHelper()
		{
		}

		public static FontHelper Instance
		{
			get { return instance; }
		}

		public Typeface GetTypeface(string family)
		{
			if (string.IsNullOrEmpty(family))
				return null;
			lock (typefaces)
			{
				Typeface typeface;
				if (!typefaces.TryGetValue(family, out typeface))
				{
					foreach (var extension in new[] { ".ttf", ".otf" })
					{
						try
						{
							typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "fonts/" + family + extension);
							break;
						}
						catch (Java.IO.IOException)
						{
						}
					}
					typefaces[family] = typeface;
				}
				return typeface;
			}
		}

		/// <summary>
		/// A custom font is drawn with subpixel positioning.
		/// </summary>
		public PaintFlags GetFlagsForCustomFont(PaintFlags flags)
		{
			return flags | PaintFlags.SubpixelText;
		}

		/// <summary>
		/// In pixels, for the font at a size in sp: the height of a capital, the space above it
		/// (ascent less cap height) and the space below the baseline (descent).
		/// </summary>
		public void GetFontMetrics(Typeface typeface, float size, out float capHeight, out float topPadding, out float bottomPadding)
		{
			var paint = new Paint();
			paint.SetTypeface(typeface ?? Typeface.Default);
			paint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Sp, size, Forms.Context.Resources.DisplayMetrics);
			var bounds = new Android.Graphics.Rect();
			paint.GetTextBounds("H", 0, 1, bounds);
			capHeight = bounds.Height();
			topPadding = -paint.Ascent() - capHeight;
			bottomPadding = paint.Descent();
		}
	}
}
