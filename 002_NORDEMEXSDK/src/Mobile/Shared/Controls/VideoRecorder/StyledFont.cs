/*
 * Builds Xamarin.Forms fonts from the Avenir family by appending the style's enum name to the
 * family name.
 */
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder
{
    public static class StyledFont
    {
        public enum FontStyle
        {
            Medium,
            Black,
            Roman,
            Heavy
        }

        public static Font GetFont(FontStyle style, double size)
        {
            return StyledFont.GetNonScaledFont(style, 15);
        }

        public static Font GetNonScaledFont(FontStyle style, double size)
        {  
            // The enum member name is used verbatim, so Heavy requests "Avenir-Heavy" and renaming
            // a member changes the requested face.
            var font = string.Format("Avenir-{0}", style.ToString());

            return Font.OfSize(font, size);
        }
    }
}
