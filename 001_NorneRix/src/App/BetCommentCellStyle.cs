/*
 * Holds the fixed layout values for a bet comment cell: row, header and footer heights, icon
 * spacing, colors, fonts, icon image names and a Label style for counters. Every value is a static
 * readonly field set once when the class is first used. Several are copied from AppMasterStyle or
 * resolved through ResourceHelper.GetImageName at that moment.
 */
using NorneRix.Framework;
using NorneRix.DataObjects;
using NORDEMEX.SDK.Mobile.Shared.Helpers;
using ResourceHelper = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper;
using Xamarin.Forms;

namespace NorneRix.App
{
	public static class BetCommentCellStyle
	{
		public static readonly double TopViewHeight = 40;
		public static readonly double BottomViewHeight = 35;
		public static readonly double TextCellHeight = 155;
		public static readonly double PhotoCellHeight = 470;
		public static readonly double HeaderHeight = 45;
		public static readonly double FooterHeight = 35;
		public static readonly bool OverlayHeaderFooter = true;

		/// <summary>
		/// IconTextSpacing is the 1-unit gap inside one icon-and-text pair, while
		/// IconTextGroupSpacing is the 12-unit gap between neighbouring pairs.
		/// </summary>
		public static readonly double IconTextSpacing = 1;
		public static readonly double IconTextGroupSpacing = 12;

		/// <summary>
		/// Color and Font are structs, so these fields keep the AppMasterStyle values as they were
		/// when this class was initialized. Later reassignment of those sources is not seen here.
		/// </summary>
		public static readonly Color BackgroundColor = AppMasterStyle.WhiteBackgroundColor;
		public static readonly Color BottomBackgroundColor = AppMasterStyle.LightBackgroundColor;

		public static readonly Color TopTextColor = Color.FromRgb(190, 190, 190);
		public static readonly Color AuthorTextColor = AppMasterStyle.LinkColor;
		public static readonly Color CommentTextColor = AppMasterStyle.TextColor1;
		public static readonly Color SeparatorColor = Color.FromRgb(241, 241, 241);
		public static readonly Color BottomTextColor = AppMasterStyle.DetailsTextColor;

		/// <summary>
		/// Top and bottom fonts use the Black style at fixed sizes of 10.5 and 15 through
		/// GetNonScaledFont. CommentTextFont instead reuses the shared row font.
		/// </summary>
		public static readonly Font TopTextFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Black, 10.5);
		public static readonly Font BottomTextFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Black, 15);
		public static readonly Font CommentTextFont = AppMasterStyle.RowFont;

		public static readonly string TimeIconSource = ResourceHelper.GetImageName("Bets", "TimeIcon");
		/// <summary>
		/// The like, comment and prize icons each have two image names, an off and an on variant,
		/// so toggling a state means choosing the other name of the pair.
		/// </summary>
		public static readonly string LikeIconSource = ResourceHelper.GetImageName("channeldetailview", "like_icon_off");
		public static readonly string LikeActivatedIconSource = ResourceHelper.GetImageName("channeldetailview", "like_icon_on");
        public static readonly string CommentIconSource = ResourceHelper.GetImageName("channeldetailview", "commented_icon_off");
		public static readonly string CommentActivatedIconSource = ResourceHelper.GetImageName("channeldetailview", "commented_icon_on");
		public static readonly string RebetIconSource = ResourceHelper.GetImageName("bets", "rebeticon");
        public static readonly string EllipsesIconSource = ResourceHelper.GetImageName("channeldetailview", "video_menu_button");
        public static readonly string JoinIconSource = ResourceHelper.GetImageName("channeldetailview", "join_icon_copy");
        public static readonly string PrizeActivatedIconSource = ResourceHelper.GetImageName("channeldetailview", "select_winner_button_for_creator");
		public static readonly string PrizeIconSource = ResourceHelper.GetImageName("channeldetailview", "un_select_winner_button_for_creator");

		/// <summary>
		/// The style derives from the resource style keyed AppTitleStyle, which is looked up in the
		/// resource dictionaries when the style is applied. It then overrides the font family with
		/// the medium app font and the font size with 9.
		/// </summary>
		public static readonly Style CounterStyle = new Style(typeof(Label))
		{
			BaseResourceKey = "AppTitleStyle",
			Setters = {
                new Setter {Property=Label.FontFamilyProperty, Value = AppMasterStyle.AppFontFamilyMedium },
				new Setter { Property = Label.FontSizeProperty, Value = 9 },
			}
		};
	}
}
