// Stands in for Xamarin.Forms.Platform.Android.ContextExtensions and FontExtensions: Forms units (dp)
// as pixels of the context's display and back, and a Forms Font as an Android typeface and size (sp).
using Android.Content;
using Android.Graphics;

namespace Xamarin.Forms.Platform.Android
{
	public static class ContextExtensions
	{
		public static float ToPixels (this Context self, double dp)
		{
			return (float) (dp * self.Resources.DisplayMetrics.Density);
		}

		public static double FromPixels (this Context self, double pixels)
		{
			return pixels / self.Resources.DisplayMetrics.Density;
		}
	}

	public static class FontExtensions
	{
		public static Typeface ToTypeface (this Font self)
		{
			var style = (self.FontAttributes & FontAttributes.Bold) != 0 ? TypefaceStyle.Bold : TypefaceStyle.Normal;
			if ((self.FontAttributes & FontAttributes.Italic) != 0)
				style |= TypefaceStyle.Italic;
			return self.FontFamily == null && style == TypefaceStyle.Normal ? Typeface.Default : Typeface.Create (self.FontFamily, style);
		}

		// The size in sp: a named size as Android's, the default 14.
		public static float ToScaledPixel (this Font self)
		{
			if (self.IsDefault)
				return 14;
			if (self.UseNamedSize) {
				switch (self.NamedSize) {
				case NamedSize.Micro:
					return 10;
				case NamedSize.Small:
					return 14;
				case NamedSize.Medium:
					return 17;
				case NamedSize.Large:
					return 22;
				default:
					return 14;
				}
			}
			return (float) self.FontSize;
		}
	}
}
