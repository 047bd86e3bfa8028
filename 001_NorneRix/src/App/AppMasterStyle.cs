/*
 * Holds the app's shared look as static members that pages read directly: layout margins, font
 * family names, colors, fonts, image names and Xamarin.Forms Style objects. The static constructor
 * fills the non-const fields once, before any static field or method is first used, and builds
 * later values from earlier ones, so its statement order matters. InitGlobalStyles must then be
 * called once Application.Current exists. It installs a fresh resource dictionary holding a base
 * label style and four of the built styles under string keys. Styles that name a parent through
 * BaseResourceKey look that key up in the resources when applied, so their inheritance depends on
 * those registrations.
 */
using Xamarin.Forms;

namespace NorneRix.App
{
	public static class AppMasterStyle
	{
		/// <summary>
		/// Default page padding, 8 units on every side; the bet list further down uses its own
		/// 10-unit set.
		/// </summary>
		public const double LeftMargin = 8;
		public const double RightMargin = 8;
		public const double TopMargin = 8;
		public const double BottomMargin = 8;

		/// <summary>
		/// The two sentences are separated by "\n\n", so a label showing this text renders a blank
		/// line between them.
		/// </summary>
		public const string NoInternetCheckGreeting = "You are offline.\n\nConnect to the internet to take and watch challenges.";

		// ===========FONT
		public static string AppFontFamilyRegular;

		/// <summary>
		/// Private resource key, not a font name: InitGlobalStyles stores the base label style
		/// under this string, and the many styles whose BaseResourceKey is AppFontRegular resolve
		/// their parent through it.
		/// </summary>
		private const string AppFontRegular = "AppFontRegular";

		/// <summary>
		/// The family fields are plain static strings rather than readonly, so other code can
		/// reassign them. Styles and fonts built in the static constructor have already captured
		/// the value current at that time.
		/// </summary>
		public static string AppFontFamilyUltraLight;

		public static string AppFontFamilyMedium;

		public static string AppFontFamilyBold;

		public static string AppFontFamilyHeavy;

		// ========COLORS
		public static Color ColorLightBlue;

		/// <summary>
		/// Assigned in the static constructor before UnselectedButtonStyle is built, which reads
		/// ColorBtnDeselectBlue as its text color.
		/// </summary>
		public static Color ColorDarkBlue;

		public static Color ColorBtnDeselectBlue;

		/// <summary>
		/// Style is a reference type, so readonly only pins which Style object the field holds.
		/// Setters added to it later still reach every element using it, including through the copy
		/// InitGlobalStyles puts in the resources.
		/// </summary>
		public static readonly Style AppTitleStyle;

		public static readonly Style AppTitleBoldStyle;

		public static readonly Style AppSubheadingStyle;

		public static readonly Style CommentCreatorStyle;

		public static readonly Style CommentTextStyle;

		public static readonly Style CommentDateStyle;

		public static readonly Style CommentEntryStyle;

		public static readonly Style ButtonStyle;

		public static readonly Style UnselectedButtonStyle;

		public static readonly Style ProfileNameStyle;

		public static readonly Style ProfileUrlStyle;

		public static readonly Style ProfileFirstNameLegendLabel;

		public static readonly Style ProfileFirstNameLabel;

		public static Color ProfileFollowersColor;

		public static Font ProfileFollowersFont;

		public static Color ProfileFollowersCountColor;

		public static Font ProfileFollowersCountFont;

		public static readonly Style ProfileSelectedButtonStyle;

		public static readonly Style ProfileUnselectedButtonStyle;

		public static readonly Style JoinSelectedButtonStyle;

		public static readonly Style JoinUnselectedButtonStyle;

		public static readonly Style ProfileFollowButtonStyle;

		public static readonly Style EditProfileEntryStyle;

		public static readonly Style PreLogInSignUpButtonStyle;

		public static readonly Style PreLogInFacebookButtonStyle;

		public static readonly Style PreLogInBySigningUpStyle;

		public static readonly Style PreLogInUserAgreementButtonStyle;

		public static readonly Style PreLogInBeenHereBeforeStyle;

		public static readonly Style PreLogInSignInButtonStyle;

		public static readonly Style SignUpNameStyle;

		public static readonly Style SignUpEmailStyle;

		public static readonly Style SignUpPasswordStyle;

		public static readonly Style SignUpConfirmPasswordStyle;

		public static readonly Style SignUpSmallPrintStyle;

		public static readonly Style SignUpSmallPrintButtonStyle;

		public static readonly Style ForgotHeaderStyle;

		public static readonly Style ForgotBodyStyle;

		public static readonly Style PushBodyStyle;

		public static readonly Style SettingLogoutButtonStyle;

		public static readonly Style SettingOptionLabelStyle;

		public static readonly Style ResponsesHeaderTitleStyle;

		public static readonly Style ResponsesHeaderButtonStyle;

		public static readonly Style ResponsesHeaderUnselectedButtonStyle;

		public static readonly Style ChangeEmailButtonStyle;

		public static readonly Style ChangePasswordButtonStyle;

		public static readonly Style PeopleNameStyle;

		public static readonly Style VersionStyle;

		/// <summary>
		/// These two styles are parents, by direct reference through BasedOn, of the Join and
		/// Pending duration and title styles. They must therefore be built before those styles in
		/// the static constructor.
		/// </summary>
		public static readonly Style MyChallengeCellDurationLabel;
		public static readonly Style MyChallengeCellTitleLabel;

		public static readonly Style JoinChallengeCellDurationLabel;
		public static readonly Style JoinChallengeCellTitleLabel;
		public static readonly Style JoinChallengeCellUserLabel;
		public static readonly Style JoinChallengeCellByLabel;

		public static readonly Style PendingChallengeCellDurationLabel;
		public static readonly Style PendingChallengeCellTitleLabel;
		public static readonly Style PendingChallengeCellUserLabel;
		public static readonly Style PendingChallengeCellByLabel;

		/// <summary>
		/// Bet list spacing is 10 units per side, wider than the general 8-unit margins. Icons sit
		/// 5 units from their text.
		/// </summary>
		public const double BetListLeftMargin = 10;
		public const double BetListRightMargin = 10;
		public const double BetListTopMargin = 10;
		public const double BetListBottomMargin = 10;

		public const double BetListIconToTextMargin = 5;

		//Ribbons
		public static readonly string SponsoredRibbon;
		/// <summary>
		/// Image names for the newsfeed ribbons, looked up once in the static constructor and kept
		/// for the app's lifetime.
		/// </summary>
		public static readonly string FeaturedRibbon;
		public static readonly string TrendingRibbon;
		public static readonly string WinnerRibbon;

		//Define the application color theme
		
		public static Color AppBlueColor;

		/// <summary>
		/// Orange-gold accent (250, 179, 53), set next to AppBlueColor (88, 121, 190) in the static
		/// constructor.
		/// </summary>
		public static Color AppGoldColor;

		/// <summary>
		/// Call once the Application instance exists, since it writes to
		/// Application.Current.Resources. Because it is a static method of this class, the static
		/// constructor has already run when it starts, so the styles it registers are built rather
		/// than null.
		/// </summary>
		public static void InitGlobalStyles()
		{
			// Replaces the whole dictionary instead of adding to it. Any resources set earlier,
			// for example from XAML, are dropped. Calling the method again starts from an empty
			// dictionary, so the Adds below do not collide with keys from a previous call.
			Application.Current.Resources = new ResourceDictionary();
			// The root of the key-based chain: a Label style that sets only the regular family and
			// no font attributes. Styles keyed on AppFontRegular take their family from here and
			// add their own color and size on top.
			Application.Current.Resources.Add(AppFontRegular, new Style(typeof(Label))
				{
					Setters = {
						new Setter { Property = Label.FontFamilyProperty, Value = AppFontFamilyRegular},
						new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.None }
					}
				});

			// AppTitleBoldStyle and AppSubheadingStyle use "AppTitleStyle" as their
			// BaseResourceKey, so registering it here lets them inherit white 16-point text. The
			// key strings must match the BaseResourceKey strings exactly.
			Application.Current.Resources.Add("AppTitleStyle", AppTitleStyle);
			Application.Current.Resources.Add("AppTitleBoldStyle", AppTitleBoldStyle);

			// Most button styles use "ButtonStyle" or "UnselectedButtonStyle" as their
			// BaseResourceKey. Registering both supplies their shared background, text color, size
			// and family.
			Application.Current.Resources.Add("ButtonStyle", ButtonStyle);
			Application.Current.Resources.Add("UnselectedButtonStyle", UnselectedButtonStyle);
		}

		/// <summary>
		/// Fonts and metrics below are readonly and get their values only in the static
		/// constructor, mostly from StyledFont.GetNonScaledFont with a style and a point size.
		/// </summary>
		public static readonly Font LargeInitialFont;

		public static readonly Font HeaderStyle1Font;

		public static readonly Font HeaderStyle2Font;

		/// <summary>
		/// Heights pair with the fonts above: a header line is 50 units tall with spacing 0.75,
		/// paragraphs and links 22 with 0.75, spans 14 with 1.25.
		/// </summary>
		public static readonly double HeaderStyleHeight;

		public static readonly double HeaderStyleSpacing;

		public static readonly Font ParagraphStyle1Font;

		public static readonly Font ParagraphStyle2Font;

		public static readonly double ParagraphStyleHeight;

		public static readonly double ParagraphStyleSpacing;

		public static readonly Font SpanStyle1Font;

		public static readonly double SpanStyleHeight;

		public static readonly double SpanStyleSpacing;

		public static readonly Font LinkStyle1Font;

		public static readonly double LinkStyleHeight;

		public static readonly double LinkStyleSpacing;

		public static Color WhiteBackgroundColor;

		public static Color LightBackgroundColor;

		public static Color MediumBackgroundColor;

		public static Color DarkBackgroundColor;

		public static Color SeparatorLightColor;

		/// <summary>
		/// The semi variant carries alpha, so it blends with whatever lies beneath it, unlike the
		/// opaque separator colors.
		/// </summary>
		public static Color SeparatorLightColorSemi;

		public static Color SeparatorDarkColor;

		public static Color PageBackgroundColor;

		public static Color TextColor1;

		/// <summary>
		/// The four text colors run from dark grey, through that same grey at half alpha, to white
		/// and black; several aliases below copy them.
		/// </summary>
		public static Color TextColor2;

		public static Color TextColor3;

		public static Color TextColor4;

		public static Color LinkColor;

		public static Color PlaceHolderColor;

		public static Color DetailsTextColor;

		public static Color SubtitleTextColor;

		public static Color NewsfeedActivityColor;

		public static Color MenuCellTextColor;

		public static Color MenuCellLightBackground;

		public static Color MenuCellHeaderTextColor;

		public static Font MenuCellBadgeNumberFont;

		public static Color NavigationBarBackgroundColor;

		public static Color NavigationBarTextColor;

		public static readonly Font NavigationBarFont;

		public static Color NavigationSubHeaderBackgroundColor;

		public static Color NavigationSubHeaderYellowBackgroundColor;

		/// <summary>
		/// Sub-header bar geometry: 44 units tall with a black shadow at 0.08 opacity, 13-unit
		/// radius and 3-unit offset.
		/// </summary>
		public const double NavigationSubHeaderHeight = 44;

		public static readonly Color NavigationSubHeaderShadowColor;

		public const double NavigationSubHeaderShadowOpacity = 0.08;

		public const double NavigationSubHeaderShadowRadius = 13;

		public const double NavigationSubHeaderShadowOffset = 3;

		public static readonly Color NavigationSubHeaderTitleColor;

		public static readonly Font NavigationSubHeaderTitleFont;

		public static readonly Font NavigationSubHeaderTitleBoldFont;

		/// <summary>
		/// Row heights by level: title 55, header 35, row 45.
		/// </summary>
		public const double TitleHeight = 55;

		public static readonly Color TitleBackgroundColor;

		public static readonly Color TitleBackgroundLowlightColor;

		public static readonly Color TitleTextColor;

		public static readonly Font TitleFont;

		public static readonly Font TitleTightFont;

		public static readonly Color TitleSeperatorColor;

		public const double HeaderHeight = 35;

		public static readonly Color HeaderTextColor;

		public static readonly Color HeaderBackgroundColor;

		public static readonly Color HeaderBackgroundLowlightColor;

		public static readonly Font HeaderFont;

		public const double RowHeight = 45;

		public static readonly Color RowTextColor;

		public static readonly Color RowBackgroundColor;

		public static readonly Color RowBackgroundLowlightColor;

		public static readonly Font RowFont;

		public static readonly Font RowTightFont;

		/// <summary>
		/// Toolbar is 55 units tall, with items 90 wide and 40 tall.
		/// </summary>
		public const double ToolBarHeight = 55;

		public const double ToolBarItemWidth = 90;

		public const double ToolBarItemHeight = 40;

		public static Color ToolBarBackgroundColor;

		public static Color ToolSeparatorColor;

		public static Color VideoProgressBarColor;

		public static Color HeaderLightBlueBackgroundColor;

		public static Color ButtonBackgroundColor;

		public static Color ButtonHighlightedBackgroundColor;

		public static Color ButtonTitleColor;

		public static Color ButtonHighlightedTitleColor;
		/// <summary>
		/// Runs once, before the first access to any static field or method of this class. Each
		/// value that reads another field must come after that field's assignment, or it would pick
		/// up the default (null style, empty string, transparent color). Examples are
		/// UnselectedButtonStyle reading ColorBtnDeselectBlue, the BasedOn styles, and the aliases
		/// such as PlaceHolderColor.
		/// </summary>
		static AppMasterStyle()
		{
			// Device.OnPlatform takes the iOS, Android and Windows Phone values in that order. iOS
			// and Android both get the Avenir Next weight named in the string.
			AppFontFamilyUltraLight = Device.OnPlatform("AvenirNext-UltraLight", "AvenirNext-UltraLight", "Comic Sans MS");
			AppFontFamilyMedium = Device.OnPlatform("AvenirNext-Medium", "AvenirNext-Medium", "Comic Sans MS");
			AppFontFamilyRegular = Device.OnPlatform("AvenirNext-Regular", "AvenirNext-Regular", "Comic Sans MS");
			AppFontFamilyBold = Device.OnPlatform("AvenirNext-Bold", "AvenirNext-Bold", "Comic Sans MS");
			AppFontFamilyHeavy = Device.OnPlatform("AvenirNext-Heavy", "AvenirNext-Heavy","Comic Sans MS");

			// Integer RGB channels from 0 to 255 with full opacity. Light blue (92, 153, 217),
			// dark blue (12, 121, 207), deselected-button blue (43, 133, 208).
			ColorLightBlue = Color.FromRgb (92, 153, 217);
			ColorDarkBlue = Color.FromRgb (12, 121, 207);
			ColorBtnDeselectBlue = Color.FromRgb (43, 133, 208);


			// Parent is found by key, so it only picks up the regular family once InitGlobalStyles
			// has registered "AppFontRegular"; its own setters give white 16-point text.
			AppTitleStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
                    new Setter { Property = Label.TextColorProperty, Value = Color.White},
                    new Setter { Property = Label.FontSizeProperty, Value = 16 }
                }
			};

			// Chain traced: AppFontRegular supplies the regular family, AppTitleStyle adds white
			// and size 16, and this style swaps in the bold family, giving white bold 16-point
			// labels.
			AppTitleBoldStyle = new Style(typeof(Label))
			{
				BaseResourceKey = "AppTitleStyle",
				Setters = {
					new Setter { Property = Label.FontFamilyProperty, Value = AppFontFamilyBold},
				}
			};

			// Through the same chain this gives white text in the medium family, with size 12
			// overriding the parent's 16.
			AppSubheadingStyle = new Style(typeof(Label))
			{
				BaseResourceKey = "AppTitleStyle",
				Setters = {
					new Setter { Property = Label.FontFamilyProperty, Value = AppFontFamilyMedium},
					new Setter { Property = Label.FontSizeProperty, Value = 12 }
                }
			};

			// The three comment styles share the regular family and black text and differ only in
			// size: creator 16, body 14, date 11.
			CommentCreatorStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
                    new Setter { Property = Label.TextColorProperty, Value = Color.Black},
                    new Setter { Property = Label.FontSizeProperty, Value = 16 }
                }
			};

			CommentTextStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
                    new Setter { Property = Label.TextColorProperty, Value = Color.Black},
                    new Setter { Property = Label.FontSizeProperty, Value = 14 }
                }
			};

			CommentDateStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
                    new Setter { Property = Label.TextColorProperty, Value = Color.Black},
                    new Setter { Property = Label.FontSizeProperty, Value = 11 }
                }
			};

			CommentEntryStyle = new Style(typeof(Entry))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
                    new Setter { Property = Entry.TextColorProperty, Value = Color.Black},
                    new Setter { Property = Entry.BackgroundColorProperty, Value = Color.White }
                }
			};

			// Null BaseResourceKey makes this a root style: blue 2C97DE background, white 16-point
			// regular text. Every style that names "ButtonStyle" as its BaseResourceKey starts
			// from these four setters.
			ButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = null,
				Setters = {
					new Setter{Property=Button.BackgroundColorProperty, Value=Color.FromHex("2C97DE")},
					new Setter{Property=Button.TextColorProperty, Value=Color.White},
					new Setter{Property=Button.FontSizeProperty, Value=16 },
					new Setter{Property=Button.FontFamilyProperty, Value=AppFontFamilyRegular}
				}
			};
			// Keyed on "ButtonStyle", so it keeps size 16 and the regular family. Only the
			// background becomes transparent and the text the deselected blue, which lets a
			// selected and an unselected button differ just in fill and text color.
			UnselectedButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
                    new Setter { Property = Button.BackgroundColorProperty, Value = Color.Transparent},
                    new Setter { Property = Button.TextColorProperty, Value = ColorBtnDeselectBlue }
                }
			};

			//Profile info
			ProfileNameStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontFamilyMedium,
				Setters =   {
					new Setter { Property = Label.TextColorProperty, Value = Color.White},
					new Setter { Property = Label.FontSizeProperty, Value = 16 }
				}
			};

			// Stands alone with no parent key: light grey CCCCCC text on a transparent background,
			// 13 points, with the height request pinned to 17.
			ProfileUrlStyle = new Style(typeof(Button)){
				Setters = {
					new Setter {Property = Button.TextColorProperty, Value = Color.FromHex("CCCCCC")},
					new Setter {Property = Button.HeightRequestProperty, Value = 17},
					new Setter{Property=Button.FontSizeProperty, Value=13},
					new Setter{Property=Button.BackgroundColorProperty, Value=Color.Transparent},
					new Setter{Property=Button.FontFamilyProperty, Value=AppFontFamilyRegular},

				}
			};

			ProfileFirstNameLegendLabel = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.Gray },
                    new Setter { Property = Label.FontSizeProperty, Value = 14 }
				}
			};
			ProfileFirstNameLabel = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.Black},
                    new Setter { Property = Label.FontSizeProperty, Value = 12 }
				}
			};

			// Same grey as ProfileUrlStyle's text (CC = 204 per channel). The count color 3498db
			// is (52, 152, 219).
			ProfileFollowersColor = Color.FromHex("#cccccc");
			// The size argument is the constant NavigationSubHeaderShadowRadius, so both follower
			// fonts are the regular family at 13 points.
			ProfileFollowersFont = Font.OfSize (AppFontFamilyRegular, NavigationSubHeaderShadowRadius);

			ProfileFollowersCountColor = Color.FromHex ("#3498db");
			ProfileFollowersCountFont = Font.OfSize (AppFontFamilyRegular, NavigationSubHeaderShadowRadius);

			// The profile and join pairs each set height 30 and size 15 on top of the selected or
			// unselected base. A selected/unselected toggle keeps the same size and changes only
			// the colors inherited from its parent key.
			ProfileSelectedButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter {Property = Button.HeightRequestProperty, Value = 30},
					new Setter{Property=Button.FontSizeProperty, Value=15},
				}
			};

			ProfileUnselectedButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "UnselectedButtonStyle",
				Setters = {
					new Setter {Property = Button.HeightRequestProperty, Value = 30},
					new Setter{Property=Button.FontSizeProperty, Value=15},
				}
			};

			JoinSelectedButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter {Property = Button.HeightRequestProperty, Value = 30},
					new Setter{Property=Button.FontSizeProperty, Value=15}
				}
			};

			JoinUnselectedButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "UnselectedButtonStyle",
				Setters = {
					new Setter {Property = Button.HeightRequestProperty, Value = 30},
					new Setter{Property=Button.FontSizeProperty, Value=15},
				}
			};


			// Overrides most of ButtonStyle: transparent fill, 1-unit white border, white text in
			// the medium family, 30 high at 15 points. The result is an outlined button rather
			// than a filled blue one.
			ProfileFollowButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter {Property = Button.HeightRequestProperty, Value = 30},
					new Setter{Property=Button.FontSizeProperty, Value=15},
					new Setter{Property=Button.BackgroundColorProperty, Value=Color.Transparent},
					new Setter{Property=Button.BorderColorProperty, Value=Color.White},
					new Setter{Property=Button.BorderWidthProperty, Value=1},
					new Setter{Property=Button.TextColorProperty, Value=Color.White},
					new Setter{Property=Button.FontFamilyProperty, Value=AppFontFamilyMedium},
				}
			};

			EditProfileEntryStyle = new Style(typeof(Entry))
			{
				Setters = {
					new Setter {Property = Entry.TextColorProperty, Value = Color.Gray},
					new Setter{Property=Button.BackgroundColorProperty, Value=Color.Transparent},
				}
			};


			//Prelogin

			PreLogInSignUpButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter{Property=Button.FontSizeProperty, Value=16},

				}
			};

			// Transparent fill on top of ButtonStyle keeps the white 16-point text, so the text
			// shows directly on whatever background sits behind the button.
			PreLogInFacebookButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter{Property=Button.BackgroundColorProperty, Value=Color.Transparent},
					new Setter{Property=Button.FontSizeProperty, Value=16 }
				}
			};

			PreLogInBySigningUpStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.White},
					new Setter { Property = Label.FontSizeProperty, Value = 14 }
				}
			};

			// Bold 13-point version of ButtonStyle; the sign-in button below uses the same bold
			// family at 17 points.
			PreLogInUserAgreementButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter{Property=Button.FontFamilyProperty, Value=AppFontFamilyBold},
					new Setter{Property=Button.FontSizeProperty, Value=13},
				}
			};

			PreLogInBeenHereBeforeStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.White},
					new Setter { Property = Label.FontSizeProperty, Value = 17 }
				}
			};

			PreLogInSignInButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
                        new Setter{Property=Button.FontFamilyProperty, Value=AppFontFamilyBold},
                        new Setter{Property=Button.FontSizeProperty, Value=17},
				}
			};


			// The name and email entries share white text on a transparent background. The
			// password style adds IsPassword so typed characters are masked.
			SignUpNameStyle = new Style(typeof(Entry))
			{
				Setters = {
					new Setter {Property = Entry.TextColorProperty, Value = Color.White},
					new Setter {Property = Entry.BackgroundColorProperty, Value = Color.Transparent},
				}
			};
			SignUpEmailStyle = new Style(typeof(Entry))
			{
				Setters = {
					new Setter {Property = Entry.TextColorProperty, Value = Color.White},
					new Setter {Property = Entry.BackgroundColorProperty, Value = Color.Transparent},
				}
			};
			// IsPassword is set through the style, so any Entry given this style hides its input
			// without setting the property itself.
			SignUpPasswordStyle = new Style(typeof(Entry))
			{
				Setters = {
					new Setter {Property = Entry.TextColorProperty, Value = Color.White},
					new Setter {Property = Entry.BackgroundColorProperty, Value = Color.Transparent},
					new Setter {Property = Entry.IsPasswordProperty, Value = true },
				}
			};

			SignUpConfirmPasswordStyle = new Style(typeof(Entry))
			{

				BaseResourceKey = AppFontRegular,
				Setters = {
					new Setter{Property=Entry.TextColorProperty, Value = Color.White},
				}
			};

			SignUpSmallPrintStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontFamilyRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.White},
					new Setter { Property = Label.FontSizeProperty, Value = 14 }
				}
			};

			SignUpSmallPrintButtonStyle = new Style (typeof(Button)){
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter{Property=Button.FontFamilyProperty, Value=AppFontFamilyBold},
					new Setter{Property=Button.TextColorProperty, Value=Color.White},
					new Setter{Property=Button.FontSizeProperty, Value=14},
				}
			};

			ForgotHeaderStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontFamilyRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.White},
					new Setter { Property = Label.FontSizeProperty, Value = 17 }
				}
			};


			ForgotBodyStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontFamilyRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.White},
					new Setter { Property = Label.FontSizeProperty, Value = 12 }
				}
			};

			PushBodyStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontFamilyRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.White},
					new Setter { Property = Label.FontSizeProperty, Value = 20 }
				}
			};
			// Inherits the regular family from ButtonStyle but sets it again. It turns the button
			// into black 17-point text on no fill, so it reads like a settings row.
			SettingLogoutButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter{Property=Button.BackgroundColorProperty, Value=Color.Transparent},
					new Setter{Property=Button.TextColorProperty, Value=Color.Black},
					new Setter{Property=Button.FontFamilyProperty, Value=AppFontFamilyRegular},
					new Setter{Property=Button.FontSizeProperty, Value=17},
				}
			};
			SettingOptionLabelStyle = new Style (typeof(Label)) {
				BaseResourceKey = AppFontFamilyRegular,
				Setters = {
					new Setter{Property=Button.TextColorProperty, Value=Color.Black},
					new Setter{Property=Button.FontSizeProperty, Value=17},
				}
			};
			// XAlign centers the title text horizontally within the label's width: black 20-point
			// medium-family text.
			ResponsesHeaderTitleStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontFamilyMedium,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.Black},
					new Setter { Property = Label.FontSizeProperty, Value = 20 },
					new Setter { Property = Label.XAlignProperty, Value = TextAlignment.Center}
				}
			};

			// The header toggle pair matches ProfileSelected/Unselected but is 35 high at 13
			// points.
			ResponsesHeaderButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter {Property = Button.HeightRequestProperty, Value = 35},
					new Setter{Property=Button.FontSizeProperty, Value=13},
				}
			};

			ResponsesHeaderUnselectedButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "UnselectedButtonStyle",
				Setters = {
					new Setter {Property = Button.HeightRequestProperty, Value = 35},
					new Setter{Property=Button.FontSizeProperty, Value=13},
				}
			};

			// The email and password change buttons have identical setters: ButtonStyle at 16
			// points with height 35.
			ChangeEmailButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter{Property=Button.FontSizeProperty, Value=16},
					new Setter{Property=Button.HeightRequestProperty, Value=35},
				}
			};

			ChangePasswordButtonStyle = new Style(typeof(Button))
			{
				BaseResourceKey = "ButtonStyle",
				Setters = {
					new Setter{Property=Button.FontSizeProperty, Value=16},
					new Setter{Property=Button.HeightRequestProperty, Value=35},
				}
			};

			PeopleNameStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.Black},
					new Setter { Property = Label.FontSizeProperty, Value = 16 }
				}
			};

			VersionStyle = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.Gray},
                    new Setter { Property = Label.FontSizeProperty, Value = 12 }
				}
			};


			// Grey 686868, which is (104, 104, 104), at 10 points. The Join and Pending duration
			// styles reuse this object unchanged through BasedOn.
			MyChallengeCellDurationLabel = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#686868")},
					new Setter { Property = Label.FontSizeProperty, Value = 10 }
				}
			};

			MyChallengeCellTitleLabel = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.Black},
					new Setter { Property = Label.FontSizeProperty, Value = 16 }
				}
			};
		
			// BasedOn links directly to the style object rather than by key, so it needs no
			// resource registration but does need MyChallengeCellDurationLabel to have been built
			// already.
			JoinChallengeCellDurationLabel = new Style(typeof(Label)){ BasedOn = MyChallengeCellDurationLabel };
			// Setting size 16 repeats the parent's value, so the Join title looks the same as the
			// My-challenge title: black 16-point regular.
			JoinChallengeCellTitleLabel = new Style(typeof(Label))
			{
				BasedOn = MyChallengeCellTitleLabel,
				Setters = {
					new Setter { Property = Label.FontSizeProperty, Value = 16 }
				}
			};

			JoinChallengeCellUserLabel = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontFamilyMedium,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#686868")},
					new Setter { Property = Label.FontSizeProperty, Value = 12 }
				}
			};

			JoinChallengeCellByLabel = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#686868")},
					new Setter { Property = Label.FontSizeProperty, Value = 12 }
				}
			};

			PendingChallengeCellDurationLabel = new Style(typeof(Label))
			{ BasedOn = MyChallengeCellDurationLabel };

			// Here the size setter overrides the parent: the Pending title is 18 points where its
			// BasedOn parent sets 16.
			PendingChallengeCellTitleLabel = new Style(typeof(Label))
			{
				BasedOn = MyChallengeCellTitleLabel,
				Setters = {
					new Setter { Property = Label.FontSizeProperty, Value = 18 }
				}
			};

			PendingChallengeCellUserLabel = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontFamilyMedium,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#686868")},
					new Setter { Property = Label.FontSizeProperty, Value = 12 }
				}
			};

			PendingChallengeCellByLabel = new Style(typeof(Label))
			{
				BaseResourceKey = AppFontRegular,
				Setters = {
					new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#686868")},
					new Setter { Property = Label.FontSizeProperty, Value = 12 }
				}
			};

			// Each ribbon name comes from the "newsfeed" group with its own image key; the four
			// calls differ only in that key.
			SponsoredRibbon = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper.GetImageName("newsfeed","sponsored_ribbon");
			FeaturedRibbon = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper.GetImageName("newsfeed","featured_ribbon");
			TrendingRibbon = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper.GetImageName("newsfeed","trending_ribbon");
			WinnerRibbon = NORDEMEX.SDK.Mobile.Shared.Helpers.ResourceHelper.GetImageName("newsfeed","winner_ribbon");


			// Integer channels, opaque. AppBlueColor is (88, 121, 190) and AppGoldColor is (250,
			// 179, 53).
			AppBlueColor = Color.FromRgb(88,121, 190);
			AppGoldColor = Color.FromRgb(250, 179, 53);


			// The size argument is the constant ToolBarItemWidth, so this font is requested at 90
			// points.
			LargeInitialFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Roman, ToolBarItemWidth);
			// Headers are 17 points and paragraphs 15, each in a Medium (style 1) and Roman (style
			// 2) variant. Later fields reuse these Font values instead of asking StyledFont again.
			HeaderStyle1Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 17);
			HeaderStyle2Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Roman, 17);
			HeaderStyleHeight = 50;
			HeaderStyleSpacing = 0.75;
			ParagraphStyle1Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 15);
			ParagraphStyle2Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Roman, 15);
			ParagraphStyleHeight = 22;
			ParagraphStyleSpacing = 0.75;
			SpanStyle1Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Black, 10);
			SpanStyleHeight = 14;
			SpanStyleSpacing = 1.25;
			LinkStyle1Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Heavy, 15);
			LinkStyleHeight = 22;
			LinkStyleSpacing = 0.75;
			// Greys step down from white 255 through 247 and 231 to 211. The separator light (221)
			// and dark (227) values fall inside that range.
			WhiteBackgroundColor = Color.FromRgb(255, 255, 255);
			LightBackgroundColor = Color.FromRgb(247, 247, 247);
			MediumBackgroundColor = Color.FromRgb(231, 231, 231);
			DarkBackgroundColor = Color.FromRgb(211, 211, 211);
			SeparatorLightColor = Color.FromRgb(221, 221, 221);
			// FromRgba with integers reads alpha on the same 0–255 scale, so 64 is about a quarter
			// opacity over grey 165.
			SeparatorLightColorSemi = Color.FromRgba(165, 165, 165, 64);
			SeparatorDarkColor = Color.FromRgb(227, 227, 227);
			PageBackgroundColor = Color.FromRgb(255, 255, 255);
			// Hex 4a4a4a is (74, 74, 74). TextColor2 is the same grey with alpha 128, about half
			// opacity, used for placeholder, detail and subtitle text.
			TextColor1 = Color.FromHex("4a4a4a");
			TextColor2 = Color.FromRgba(74, 74, 74, 128);
			TextColor3 = Color.FromRgb(255, 255, 255);
			TextColor4 = Color.FromRgb(0, 0, 0);
			LinkColor = Color.FromHex("435897");
			// Color is a struct, so these aliases copy the value at this moment. Reassigning
			// TextColor2 later does not change PlaceHolderColor, DetailsTextColor or
			// SubtitleTextColor.
			PlaceHolderColor = TextColor2;
			DetailsTextColor = TextColor2;
			SubtitleTextColor = TextColor2;
			NewsfeedActivityColor = Color.FromRgb(33, 33, 40);
			MenuCellTextColor = TextColor1;
			MenuCellLightBackground = LightBackgroundColor;
			MenuCellHeaderTextColor = TextColor1;
			MenuCellBadgeNumberFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Roman, 11);
			// Same blue as ButtonStyle's background. Navigation bar text is white (TextColor3) in
			// HeaderStyle1Font, the Medium 17-point font.
			NavigationBarBackgroundColor = Color.FromHex("2C97DE");
			NavigationBarTextColor = TextColor3;
			NavigationBarFont = HeaderStyle1Font;
			// (67, 88, 151) equals hex 435897, the value given to LinkColor above.
			NavigationSubHeaderBackgroundColor = Color.FromRgb(67, 88, 151);
			// Eight hex digits are read as alpha first. FF makes it opaque FFC132, the same yellow
			// as ToolBarBackgroundColor and VideoProgressBarColor (255, 193, 50).
			NavigationSubHeaderYellowBackgroundColor = Color.FromHex("FFFFC132");
			NavigationSubHeaderShadowColor = Color.Black;
			NavigationSubHeaderTitleColor = TextColor3;
			NavigationSubHeaderTitleFont = ParagraphStyle2Font;
			NavigationSubHeaderTitleBoldFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Heavy, 15);
			// Title, header and row colors and fonts are copied from the base palette and fonts
			// above, so they must come after those assignments. The lowlight colors are the darker
			// variants from the same grey scale.
			TitleBackgroundColor = WhiteBackgroundColor;
			TitleBackgroundLowlightColor = MediumBackgroundColor;
			TitleTextColor = TextColor1;
			TitleFont = HeaderStyle2Font;
			TitleTightFont = ParagraphStyle2Font;
			TitleSeperatorColor = SeparatorDarkColor;
			HeaderTextColor = TextColor1;
			HeaderBackgroundColor = LightBackgroundColor;
			HeaderBackgroundLowlightColor = DarkBackgroundColor;
			HeaderFont = SpanStyle1Font;
			// Copies TitleTextColor, which was itself copied from TextColor1, so rows get the dark
			// grey 4a4a4a.
			RowTextColor = TitleTextColor;
			RowBackgroundColor = WhiteBackgroundColor;
			RowBackgroundLowlightColor = MediumBackgroundColor;
			RowFont = HeaderStyle2Font;
			RowTightFont = ParagraphStyle2Font;
			// Hex ffc132 is (255, 193, 50). The separator e4b134 is the darker (228, 177, 52).
			ToolBarBackgroundColor = Color.FromHex("ffc132");
			ToolSeparatorColor = Color.FromHex("e4b134");
			VideoProgressBarColor = Color.FromRgb(255, 193, 50);
			HeaderLightBlueBackgroundColor = Color.FromHex("537bbc");
			// Orange button fill (255, 111, 79) darkens to (229, 100, 71) when highlighted. Both
			// states keep white titles.
			ButtonBackgroundColor = Color.FromRgb(255, 111, 79);
			ButtonHighlightedBackgroundColor = Color.FromRgb(229, 100, 71);
			ButtonTitleColor = TextColor3;
			ButtonHighlightedTitleColor = TextColor3;
		}
	}
}
