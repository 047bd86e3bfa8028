/*
 * Keeps process-wide configuration in static, settable properties shared by every caller: server
 * base addresses and directories, an access token, per-entity lists of include options,
 * descriptors of the client app, OS and device, and HTTP retry and timeout values. Nothing here
 * assigns defaults, so the strings and lists stay null and the integers stay zero until something
 * sets them.
 */
using System.Collections.Generic;
using System.Net;

namespace NorneRix.Proxies
{
    public static class ProxySettings
    {
        #region App settings
        public static string BaseUri { get; set; }
        public static string Directory { get; set; }

        public static string HitsServiceBaseUri { get; set; }
        public static string HitsDirectory { get; set; }

        public static string AccessToken { get; set; }

        public static List<string> CustomerIncludeOptions { get; set; }
        public static List<string> BetIncludeOptions { get; set; }
        public static List<string> BetResponseIncludeOptions { get; set; }
        public static List<string> BetTeamIncludeOptions { get; set; }
        public static List<string> LikeIncludeOptions { get; set; }
        public static List<string> NewsFeedStoryIncludeOptions { get; set; }
        public static List<string> PostIncludeOptions { get; set; }
        public static List<string> VoteIncludeOptions { get; set; }
        #endregion

        #region OS settings

        public static string AppName { get; set; }
        public static string AppVersion { get; set; }
        public static string OSName { get; set; }
        public static string OSVersion { get; set; }
        public static string DeviceName { get; set; }
        public static string DeviceVersion { get; set; }

        #endregion

        #region Http Request  Settings
        public static int RetryCount { get; set; }
        public static int Timeout { get; set; }
        #endregion

        #region Error codes
        /// <summary>
        /// HttpStatusCode is backed by int, so the unchecked cast turns 0xffffffff into -1. No real
        /// HTTP status is negative, so this value cannot clash with a code the server returns.
        /// </summary>
        static public HttpStatusCode ServerNotReachableCode { get { return unchecked((HttpStatusCode)0xffffffff); } }
        static internal string ServerNotReachableMessage { get { return "The app server is not reachable"; } }
        /// <summary>
        /// The same unchecked cast turns 0xfffffffe into -2, which keeps it distinct from
        /// ServerNotReachableCode.
        /// </summary>
        public const HttpStatusCode GenericErrorCode = unchecked((HttpStatusCode)0xfffffffe);
        #endregion
    }
}
