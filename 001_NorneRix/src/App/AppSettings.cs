/*
 * Static app-wide configuration: server roots, API directories and tokens for a dev and a live
 * environment, outbound links, include-option lists and feature flags, plus a country-support
 * check. Most members are mutable static fields, so any code can reassign them at runtime. Only
 * the links, EnableSwitchingServers and TSCacheBaseUri are readonly or const.
 */
using System.Collections.Generic;

namespace NorneRix.App
{
	public static class AppSettings
	{
		public static string DevRootUri = "https://dev.wagerhub.example/";
		public static string DevDirectory = "2.0.9/api/";
		public static string DevApiToken = "YOUR_DEV_API_TOKEN";
		public static string DevHitsServiceBaseUri = "https://dev.wagerhub.example/";
		public static string DevHitsDirectory = "hits/api";
		public static string LiveRootUri = "https://global.wagerhub.example/";
		public static string LiveDirectory = "2.0.9/api";
		public static string LiveApiToken = "YOUR_LIVE_API_TOKEN";
		public static string LiveHitsServiceBaseUri = "https://hits.wagerhub.example/";
		public static string LiveHitsDirectory = "2.0.9/api";
		public const string TSCacheBaseUri = "/";
		public static readonly string TermsLink = "http://www.wagerhub.example/terms-and-conditions/";
		public static readonly string PrivacyLink = "http://www.wagerhub.example/privacy-policy/";
		public static readonly string AppStoreLink = "https://itunes.apple.com/app/id938916596";
		public static readonly string GooglePlayLink = "https://play.google.com/store/apps/details?id=com.ralvibex.challenged";
		public static readonly string BitlyLink = "http://bit.ly/1bcmrWo";
		/// <summary>
		/// The {0} slot is meant to be filled through string.Format with an identifier before the
		/// address is used.
		/// </summary>
		public static readonly string FacebookPhotoUri = "https://graph.facebook.com/{0}/picture";


		/// <summary>
		/// Private, so IsMobileSupported is the only way to query it, and the list is not exposed
		/// for changes.
		/// </summary>
		private static List<string> supportedCountries = new List<string>() 
		{ 
			"US",
			"GB",
			"CA"
		};

		/// <summary>
		/// Throws ArgumentNullException for null, empty or whitespace input. Otherwise it scans the
		/// list and stops at the first ordinal case-insensitive match: "gb" returns true, "UK"
		/// returns false.
		/// </summary>
		public static bool IsMobileSupported (string countryCode)
		{
			if (string.IsNullOrWhiteSpace (countryCode))
				throw new System.ArgumentNullException ("countryCode");

			bool isSupported = false;

			foreach (var country in supportedCountries) {
				if (country.Equals (countryCode, System.StringComparison.OrdinalIgnoreCase)) {
					isSupported = true;
					break;
				}
			}
			return isSupported;
		}

		public static int MaxPlayersCount = 2;

		public static string FeedbackEmail = "feedback@wagerhub.example";



		/// <summary>
		/// The {0} slot takes a per-video value through string.Format.
		/// </summary>
		public static string VideoUri = "http://node001-useast1b.wagerhub.example:4504/hls/{0}/asset.m3u8"; 
		public static string AppNameForServer = "Challenged";

		public static List<string> BetIncludeOptions = new List<string> () { "EdgeData", "BetMaker" };

		public static List<string> BetResponseIncludeOptions = new List<string> () { "EdgeData", "Customers" };

		/// <summary>
		/// Empty option lists mean no extra include names for those requests.
		/// </summary>
		public static List<string> BetTeamIncludeOptions = new List<string> () {  };

		public static List<string> LikeIncludeOptions = new List<string> () {  };

		public static List<string> NewsFeedStoryIncludeOptions = new List<string> () { "EdgeData" };

		public static List<string> PostIncludeOptions = new List<string> () { "Customers" };

		public static List<string> VoteIncludeOptions = new List<string> () {  };

		public static bool DefaultToDevServer = false;
		public static readonly bool EnableSwitchingServers = false;

		/// <summary>
		/// Nested holder for the read and write permission scope strings, kept as mutable statics
		/// like the rest.
		/// </summary>
		public class FacebookPermissions
		{
			public static string Read = "email";

			public static string Write = "publish_actions";
		}

		public static string FlurryId = "YOUR_FLURRY_API_KEY";
		public static string XamarinInsightsId = "YOUR_XAMARIN_INSIGHTS_API_KEY";


	}
}
