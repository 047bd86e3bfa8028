/*
 * Builds fonts named "AvenirNext-" plus the style name, so Heavy gives AvenirNext-Heavy; GetFont
 * first scales the size through DeviceHelper.ScaleDp, while GetNonScaledFont uses the size as
 * given.
 */
using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
	public static class StyledFont
	{
		public enum FontStyle {Medium, Black, Roman, Heavy}

		public static Font GetFont(FontStyle style, double size)
		{
			return GetNonScaledFont ( style, DeviceHelper.ScaleDp(size) );
		}

		public static Font GetNonScaledFont(FontStyle style, double size)
		{
			string fontName = string.Format("AvenirNext-{0}", style.ToString ());
			return Font.OfSize (fontName, size);
		}


	}
}
