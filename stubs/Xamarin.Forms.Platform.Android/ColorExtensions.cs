// Stands in for Xamarin.Forms.Platform.Android.ColorExtensions: a Forms colour as an Android one.
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
	public static class ColorExtensions
	{
		public static AColor ToAndroid (this Color self)
		{
			return AColor.Argb ((int) (self.A * 255), (int) (self.R * 255), (int) (self.G * 255), (int) (self.B * 255));
		}
	}
}
