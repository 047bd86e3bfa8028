/*
 * Collects the button colors, title font, shadow and height, taken from AppMasterStyle when the
 * class initializes.
 */
using Xamarin.Forms;

namespace NorneRix.App
{
	public static class ButtonStyle
	{
        /// <summary>
        /// These are mutable public static fields, so any code may reassign them and every later
        /// reader sees the new value. The disabled background starts equal to the normal one.
        /// </summary>
        public static Color BackgroundColorNormal = AppMasterStyle.ButtonBackgroundColor;
        public static Color BackgroundColorHiglighted = AppMasterStyle.ButtonHighlightedBackgroundColor;
        public static Color BackgroundColorDisabled = AppMasterStyle.ButtonBackgroundColor;

        public static Color TitleColorNormal = AppMasterStyle.ButtonTitleColor;
        public static Color TitleColorHiglighted = AppMasterStyle.ButtonHighlightedTitleColor;
        public static Font TitleFont = AppMasterStyle.ParagraphStyle2Font;

        public static Color ShadowColor = Color.Black;
        public static double ShadowOpacity = 0.18;
        public static double ShadowRadius = 18;
        public static double Height = 45;
    }
}
