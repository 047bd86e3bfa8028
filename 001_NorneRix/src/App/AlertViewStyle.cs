/*
 * Holds the sizes, spacings, colours, fonts, image names and button text used to lay out alert
 * views. Every member is a public static field that is not readonly, so any code can change these
 * values at run time.
 */
using Xamarin.Forms;

namespace NorneRix.App
{
	public static class AlertViewStyle
	{
		public static double AlertWidth = 292;

		public static double AlertHorizontalPadding = 25;

		public static double OkButtonHeight = 45;
		
		public static double CloseButtonWidth = 43;

		public static double CloseButtonHeight = 37;

		public static double TitleTopMargin = 30;

		public static double TitleSubtitleSpacing = 15;
		
		public static double TitleBodySpacing = 15;
		
		public static double TitleBodyListSpacing = 28;
		
		public static double SubtitleBodyListSpacing = 19;
		
		public static double BodyBottomMargin = 30;
		
		public static double BodyListBottomMargin = 39;
		
		public static double BodyListLineSpacing = 24;
		
		public static double BodyListTabSpacing = 24;

		/// <summary>
		/// Alpha 127 of 255 gives a black overlay at about half opacity.
		/// </summary>
		public static Color OverlayColor = Color.FromRgba(0, 0, 0, 127);

		public static Color BackgroundColor = Color.White;

		/// <summary>
		/// Title and subtitle share size 17.5 and differ only in style, Heavy versus Medium; body
		/// text uses the same pairing at 15.
		/// </summary>
		public static Font TitleFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Heavy, 17.5);
		
		public static Color TitleColor = AppMasterStyle.TextColor1;
		
		public static Font SubtitleFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 17.5);
		
		public static Color SubtitleColor = AppMasterStyle.TextColor1;
		
		public static Font BodyFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 15);
		public static Font BodyBoldFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Heavy, 15);
		
		public static Color BodyColor = AppMasterStyle.TextColor1;

		public static Color BodyLinkColor = AppMasterStyle.LinkColor;

		public static string CloseButtonImageSource = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper.GetImageName("Shared", "CloseIcon");

		/// <summary>
		/// Both close-button states resolve the same "Shared"/"CloseIcon" name, so normal and
		/// highlighted use one image.
		/// </summary>
		public static string CloseButtonHighlightedImageSource = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper.GetImageName("Shared", "CloseIcon");

		public static string OkButtonText = "Okay!";
	}
}
