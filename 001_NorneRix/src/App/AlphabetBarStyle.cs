using System;
using Xamarin.Forms;
using NORDEMEX.SDK.Mobile.Shared.Helpers;

namespace NorneRix.App
{
	/// <summary>
	/// Alphabet Bar / Scroll Handle Style.
	/// </summary>
	public static class AlphabetBarStyle
	{
		/// <summary>
		/// The Alphabet of characters (that will be in the alph bar).
		/// </summary>
		public static string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		/// <summary>
		/// Width of the bar.
		/// </summary>
		public static double Width = 38;
		/// <summary>
		/// Arrow top margin (e.g. to increase the distance between the arrow and the first letter).
		/// </summary>
		public static double ArrowTopMargin = 14;
		/// <summary>
		/// Arrow bottom margin (e.g. to increase the distance between the arrow and the last letter).
		/// </summary>
		public static double ArrowBottomMargin = 6;
		/// <summary>
		/// Spacing between the letters.
		/// </summary>
		public static double LetterSpacing = 5.0;

		/// <summary>
		/// Letter text color.
		/// </summary>
		public static Color TextColor = AppMasterStyle.SubtitleTextColor;
		/// <summary>
		/// Letter text font.
		/// </summary>
		public static Font Font = StyledFont.GetFont (StyledFont.FontStyle.Heavy, 11);

		/// <summary>
		/// Arrow icon to use.
		/// </summary>
		public static string IconSource = ResourceHelper.GetImageName("Shared", "AlphabetBarArrow");

		/// <summary>
		/// Arrow letter (used on letters to access the icon) like ^ means the icon.
		/// </summary>
		public static Char ArrowKey = '^';
		/// <summary>
		/// "-" (in your own implementation, choose none if you don't want to have this letter selectable to prevent seeing the icon on letters not in the dictionary.)
		/// </summary>
		public static Char NoneLetter = '-';
	}
}
