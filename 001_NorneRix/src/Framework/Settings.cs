/*
 * Exposes app settings as static properties backed by the platform settings store from the
 * cross-platform settings plugin. Each property reads or writes its own key, and a getter returns
 * a fixed default when that key has never been written. Dates are stored as invariant UTC text and
 * converted back to local time. Only the token is also cached in memory, behind a lock, and the
 * password reset code is kept purely in memory.
 */
namespace NorneRix.Framework {
    using System;
    using System.Globalization;
    using Refractored.Xam.Settings;
    using Refractored.Xam.Settings.Abstractions;
    using XLabs.Ioc;
    using DataObjects;

    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings {
        private const string IsFirstLaunchKey = "IsFirstLaunch";
        private const string InstallationIdKey = "InstallationId";
        private const string HasJoinedChallengeKey = "HasJoinedChallenge";
        private const string HasUnReadResponseKey = "HasUnReadResponseKey";
        private const string NewsFeedItemPhotosLastUpdatedKey = "NewsFeedItemPhotosLastUpdated";

        private const string LatestVideoMessageTimeKey = "LatestVideoMessageTime";

        private const string tokenKey = "YBMToken";
        private static string _token;
        private static object _tokenLock = new object();

        private const string passwordResetCodeKey = "PasswordResetCode";
        private static string _passwordResetCode;
        private static object _passwordResetCodeLock = new object();

        /// <summary>
        /// Resolved again on every access, so each property goes straight to the current store.
        /// </summary>
        private static ISettings AppSettings {
            get {
                return CrossSettings.Current;
            }
        }

        public static bool IsFirstLaunch {
            get {
                // True until something writes false.
                return AppSettings.GetValueOrDefault(IsFirstLaunchKey, true);
            }
            set {
                AppSettings.AddOrUpdateValue(IsFirstLaunchKey, value);
            }
        }

        public static string InstallationId {
            get {
                // Null until an id has been stored.
                return AppSettings.GetValueOrDefault<string>(InstallationIdKey, null);
            }
            set {
                AppSettings.AddOrUpdateValue(InstallationIdKey, value);
            }
        }

        public static bool HasJoinedChallenge {
            get {
                return AppSettings.GetValueOrDefault(HasJoinedChallengeKey, false);
            }
            set {
                AppSettings.AddOrUpdateValue(HasJoinedChallengeKey, value);
            }
        }

        public static bool HasUnReadResponse {
            get {
                return AppSettings.GetValueOrDefault(HasUnReadResponseKey, false);
            }
            set {
                AppSettings.AddOrUpdateValue(HasUnReadResponseKey, value);
            }
        }

        public static DateTime? NewsFeedItemPhotosLastUpdated {
            get {
                string _valStr = AppSettings.GetValueOrDefault<string>(NewsFeedItemPhotosLastUpdatedKey, string.Empty);

                DateTime? val;

                DateTime dateTimeValue;

                // Empty or unparsable text, including the empty default, yields null. Example: a
                // local time is written as UTC text and comes back as the same local time, to the
                // second.
                if (DateTime.TryParse(_valStr, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out dateTimeValue)) {
                    val = dateTimeValue.ToLocalTime();
                } else {
                    val = new DateTime?();
                }

                return val;
            }
            set {
                // Null is stored as an empty string, which the getter reads back as null.
                string valStr = value.HasValue ? value.Value.ToUniversalTime().ToString(CultureInfo.InvariantCulture) : string.Empty;

                AppSettings.AddOrUpdateValue(NewsFeedItemPhotosLastUpdatedKey, valStr);
            }
        }

        public static string NativeTokenKey {
            get {
                // Stored under the literal key "csToken", with an empty string when unset.
                return AppSettings.GetValueOrDefault("csToken", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("csToken", value);
            }
        }

        public static DateTime LatestVideoMessageTime {
            get {
                // DateTime.MinValue when nothing has been stored.
                return AppSettings.GetValueOrDefault(LatestVideoMessageTimeKey, DateTime.MinValue);
            }
            set {
                AppSettings.AddOrUpdateValue(LatestVideoMessageTimeKey, value);
            }
        }

        /// <summary>
        /// Both accessors take the same lock, so loading the cache and writing it cannot
        /// interleave.
        /// </summary>
        public static string Token {
            get {
                lock (_tokenLock) {
                    // The store is read only while the cache is null. A blank stored value leaves
                    // the cache null, so the getter returns null rather than an empty string and
                    // checks the store again on the next read.
                    if (_token == null) {
                        var appSettingsToken = AppSettings.GetValueOrDefault(tokenKey, string.Empty);

                        if (!string.IsNullOrWhiteSpace(appSettingsToken)) {
                            _token = appSettingsToken;
                        }
                    }

                    return _token;
                }
            }
            set {
                lock (_tokenLock) {
                    _token = value;

                    // Null is persisted as an empty string, which the getter treats as having no
                    // token.
                    if (_token != null) {
                        AppSettings.AddOrUpdateValue(tokenKey, _token);
                    }
                    else {
                        AppSettings.AddOrUpdateValue(tokenKey, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// A plain static auto-property that is never written to the store, so it starts empty in
        /// each new process.
        /// </summary>
        public static string PasswordResetCode { get; set; }
    }
}
