// Stands in for the Facebook SDK's core (Xamarin.Facebook): the SDK's start, the signed-in user's
// access token, the callback manager that hands an activity's results to the SDK, and its errors.
// Sign-in is a plain stand-in: there is no Facebook here (see Xamarin.Facebook.Login.LoginManager).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Xamarin.Facebook
{
	public static class FacebookSdk
	{
		public static bool IsInitialized { get; private set; }

		public static Context ApplicationContext { get; private set; }

		public static void SdkInitialize (Context applicationContext)
		{
			ApplicationContext = applicationContext;
			IsInitialized = true;
		}
	}

	[Register ("com/facebook/AccessToken", DoNotGenerateAcw = true)]
	public sealed class AccessToken : Java.Lang.Object
	{
		public AccessToken (string accessToken, ICollection<string> permissions, Java.Util.Date expirationTime)
		{
			Token = accessToken;
			Permissions = permissions;
			Expires = expirationTime;
		}

		// The signed-in user's token, null when nobody is signed in.
		public static AccessToken CurrentAccessToken { get; set; }

		public string Token { get; private set; }
		public ICollection<string> Permissions { get; private set; }
		public Java.Util.Date Expires { get; private set; }

		public bool IsExpired {
			get { return Expires.Time <= DateTimeOffset.UtcNow.ToUnixTimeMilliseconds (); }
		}
	}

	public interface ICallbackManager : IJavaObject
	{
		// True when the result was for the SDK (its request code).
		bool OnActivityResult (int requestCode, int resultCode, Intent data);
	}

	public static class CallbackManagerFactory
	{
		public static ICallbackManager Create ()
		{
			return new CallbackManagerImpl ();
		}
	}

	// Hands an activity result to the callback registered for its request code.
	[Register ("com/facebook/internal/CallbackManagerImpl", DoNotGenerateAcw = true)]
	public sealed class CallbackManagerImpl : Java.Lang.Object, ICallbackManager
	{
		readonly Dictionary<int, Func<int, Intent, bool>> callbacks = new Dictionary<int, Func<int, Intent, bool>> ();

		public void RegisterCallback (int requestCode, Func<int, Intent, bool> callback)
		{
			callbacks [requestCode] = callback;
		}

		public bool OnActivityResult (int requestCode, int resultCode, Intent data)
		{
			Func<int, Intent, bool> callback;
			return callbacks.TryGetValue (requestCode, out callback) && callback (resultCode, data);
		}

		// The request codes the SDK's activities use (0xface on).
		public enum RequestCodeOffset
		{
			Login = 64206,
		}
	}

	public interface IFacebookCallback : IJavaObject
	{
		void OnCancel ();
		void OnError (FacebookException error);
		void OnSuccess (Java.Lang.Object result);
	}

	[Register ("com/facebook/FacebookException", DoNotGenerateAcw = true)]
	public class FacebookException : Java.Lang.RuntimeException
	{
		public FacebookException (string message) : base (message)
		{
		}
	}

	[Register ("com/facebook/FacebookOperationCanceledException", DoNotGenerateAcw = true)]
	public class FacebookOperationCanceledException : FacebookException
	{
		public FacebookOperationCanceledException (string message) : base (message)
		{
		}
	}

	[Register ("com/facebook/FacebookServiceException", DoNotGenerateAcw = true)]
	public class FacebookServiceException : FacebookException
	{
		public FacebookServiceException (FacebookRequestError error, string errorMessage) : base (errorMessage)
		{
			RequestError = error;
		}

		public FacebookRequestError RequestError { get; private set; }
	}

	[Register ("com/facebook/FacebookRequestError", DoNotGenerateAcw = true)]
	public sealed class FacebookRequestError : Java.Lang.Object
	{
		public FacebookRequestError (int errorCode, string errorMessage)
		{
			ErrorCode = errorCode;
			ErrorMessage = errorMessage;
		}

		public int ErrorCode { get; private set; }
		public string ErrorMessage { get; private set; }
	}
}
