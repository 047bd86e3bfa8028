// Stands in for the Facebook SDK's sign-in (Xamarin.Facebook.Login): LoginManager and LoginResult.
// A plain stand-in: LogInWithReadPermissions hands the sign-in to "Facebook" (an intent for the
// system, started for a result with the SDK's login request code); when the user comes back, the
// activity gives the result to its callback manager, which hands it to the callback registered
// here: Ok signs the phone's Facebook user (UserId) in with a new token for the permissions asked
// (valid 60 days, no network involved), an "error" extra in the result data is a
// FacebookException, anything else a cancel. A token ends with its user's id after a '.', which
// is how the backend's stand-in of Facebook's Graph (stubs/Server) finds the token's user.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Xamarin.Facebook.Login
{
	[Register ("com/facebook/login/LoginManager", DoNotGenerateAcw = true)]
	public class LoginManager : Java.Lang.Object
	{
		public const string ActionLogin = "com.facebook.LOGIN";
		public const string ExtraPermissions = "permissions";
		public const string ExtraError = "error";

		static readonly LoginManager instance = new LoginManager ();
		ICollection<string> requested = new List<string> ();

		LoginManager ()
		{
		}

		// The Facebook user signed in to Facebook on the phone: the same on each run (made from the
		// phone's Android id); a test may sign in another.
		public static string UserId { get; set; } = ulong.Parse (Android.Provider.Settings.Secure.GetString (null, Android.Provider.Settings.Secure.AndroidId),
			System.Globalization.NumberStyles.HexNumber).ToString ();

		public static LoginManager Instance {
			get { return instance; }
		}

		public void LogOut ()
		{
			AccessToken.CurrentAccessToken = null;
		}

		public void RegisterCallback (ICallbackManager callbackManager, IFacebookCallback callback)
		{
			((CallbackManagerImpl) callbackManager).RegisterCallback ((int) CallbackManagerImpl.RequestCodeOffset.Login, (resultCode, data) => {
				var error = data?.GetStringExtra (ExtraError);
				if (error != null) {
					callback.OnError (new FacebookException (error));
				} else if (resultCode == (int) Result.Ok) {
					var token = new AccessToken ("EAA" + Guid.NewGuid ().ToString ("N") + "." + UserId, requested,
						new Java.Util.Date (DateTimeOffset.UtcNow.AddDays (60).ToUnixTimeMilliseconds ()));
					AccessToken.CurrentAccessToken = token;
					callback.OnSuccess (new LoginResult (token, requested));
				} else {
					callback.OnCancel ();
				}
				return true;
			});
		}

		public void LogInWithReadPermissions (Activity activity, ICollection<string> permissions)
		{
			requested = new List<string> (permissions);
			activity.StartActivityForResult (new Intent (ActionLogin).PutExtra (ExtraPermissions, new List<string> (permissions).ToArray ()),
				(int) CallbackManagerImpl.RequestCodeOffset.Login);
		}
	}

	[Register ("com/facebook/login/LoginResult", DoNotGenerateAcw = true)]
	public class LoginResult : Java.Lang.Object
	{
		public LoginResult (AccessToken accessToken, ICollection<string> recentlyGrantedPermissions)
		{
			AccessToken = accessToken;
			RecentlyGrantedPermissions = recentlyGrantedPermissions;
		}

		public AccessToken AccessToken { get; private set; }
		public ICollection<string> RecentlyGrantedPermissions { get; private set; }
	}
}
