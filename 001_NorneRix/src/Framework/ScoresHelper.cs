/*
 * Maps sport names to scores icon images and gives English ordinal suffixes for numbers. The
 * static constructor fills the icon table before either method can run, and unknown names fall
 * back to a default icon.
 */
namespace NorneRix.Framework {
    using System.Collections.Generic;

    public static class ScoresHelper {
        static ScoresHelper() {
            var icons = new Dictionary<string, string>();

            icons.Add("Football", "icon_nfl");
            icons.Add("Basketball", "icon_nba");
            icons.Add("Baseball", "icon_mlb");
            icons.Add("Hockey", "icon_nhl");
            icons.Add("Soccer", "icon_soc");
            icons.Add("Tennis", "icon_tennis");

            sportsIcons = icons;
        }

        public static string GetOrdinalNumberSuffix(int num) {
            // Only the last two digits count: 112 becomes 12 and gets "th" from the teens rule, 21
            // gets "st" and 103 gets "rd". Negative input leaves a negative remainder and falls
            // through to "th".
            num = num % 100;
            if (num >= 11 && num <= 13) {
                return "th";
            }
            switch (num % 10) {
                case 1:
                    return "st";
                case 2:
                    return "nd";
                case 3:
                    return "rd";
                default:
                    return "th";
            }
        }

        private static Dictionary<string, string> sportsIcons;

        private const string defaultSportIcon = "icon_basketball";

        public static string GetSportIconSource(string sportName) {
            // The lookup is case-sensitive, and a null name throws from ContainsKey.
            string iconName = sportsIcons.ContainsKey(sportName) ? sportsIcons[sportName] : defaultSportIcon;

            return ResourceHelper.GetImageName("Scores", iconName, ".png");
        }
    }
}
