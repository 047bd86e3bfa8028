using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
	/// <summary>
	/// Quick Section List Style.
	/// </summary>
	public static class QuickSelectionListStyle
	{
		/// <summary>
		/// Heights below are in the same units as the Forms layout; the two section heights differ
		/// between the plain and customer lists.
		/// </summary>
		public static double HeaderHeight = 50;		// Header height of list (e.g. for search).
		public static double FirstSectionHeight = 17;
		public static double SecondSectionHeight = 45;	
		public static double CustomerFirstSectionHeight = 36;
		public static double CustomerSecondSectionHeight = 50;
		public static double RowHeight = 45;
		public static double LeftMargin = 8;

		public static Color BackgroundColor = AppMasterStyle.LightBackgroundColor;
		public static Color SeparatorColor = AppMasterStyle.SeparatorLightColor;
		/// <summary>
		/// Row highlight is a fixed light gray rather than a master style color.
		/// </summary>
		public static Color RowSelectedColor = Color.FromRgb (222, 222, 222);
		public static Color HeaderTextColor = AppMasterStyle.TextColor1;
		public static Font HeaderFont = AppMasterStyle.ParagraphStyle2Font;

		public static Color SectionTextColor = AppMasterStyle.TextColor2;
		public static Font SectionFont = AppMasterStyle.SpanStyle1Font;

		public static Color RowTextColor = AppMasterStyle.TextColor1;
		public static Font RowFont = AppMasterStyle.HeaderStyle2Font;

		// Do not alter. Used to MOVE the customer list view when the search header is in view so the button is hidden (like *Add customer* button)
		public static double CustomerHeaderButtonWidth = 40;
		/// <summary>
		/// Together with the width this gives the 44 units the customer list shifts by when the
		/// search header shows.
		/// </summary>
		public static double CustomerHeaderButtonRightMargin = 4;
	}
}
