using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Communication;
using NorneRix.App;


namespace NorneRix.Framework
{
	/// <summary>
	/// Maps Facebook permission results to analytics events and handles login responses.
	/// </summary>
	public static class FacebookHelper
	{
		/// <summary>
		/// Request code used to tell this login's activity result apart from others. It must not
		/// clash with any other request code the activity handles.
		/// </summary>
		public static readonly int FacebookRequestCode = 273;

		/// <summary>
		/// Read permission reports a login error before the user is logged in and a read-connect
		/// error after. Write permission reports a write error whatever the login state. Any
		/// other permission gives null.
		/// </summary>
		public static string GetFacebookErrorEvent(SocialNetworkPermission permission, bool isLoggedIn)
		{       
			if (permission == SocialNetworkPermission.Read && !isLoggedIn)
				return Events.FacebookLoginError;

			if (permission == SocialNetworkPermission.Read && isLoggedIn)
				return Events.FacebookConnectReadError;

			if (permission == SocialNetworkPermission.Write)
				return Events.FacebookConnectWriteError;        

			return null;
		}

		/// <summary>
		/// Follows the same mapping as the error event: login or read-connect for Read,
		/// write-connect for Write, null otherwise.
		/// </summary>
		public static string GetFacebookCompletedEvent(SocialNetworkPermission permission, bool isLoggedIn)
		{    
			if (permission == SocialNetworkPermission.Read && !isLoggedIn)
				return Events.FacebookLoginCompleted;

			if (permission == SocialNetworkPermission.Read && isLoggedIn)
				return Events.FacebookConnectReadCompleted;

			if (permission == SocialNetworkPermission.Write)
				return Events.FacebookConnectWriteCompleted;                       

			return null;
		}	        

		/// <summary>
		/// If a handler in AppMain takes the response, it returns right away and no message is
		/// shown.
		/// </summary>
		public static void SetSocialNetwork(Response response, SocialNetwork network)
		{
		    if (AppMain.RaiseOnNetworkLoggedIn(response, network))
		        return;

		    // An error message is shown only when the response status is a failure. A response
		    // that nobody handles but that did not fail passes silently.
		    if (response.Meta.IsStatusFailure())
		        AppMain.ShowMessage("Oops!", StringConstants.RennelinFacebookLoginFailedMessage, "Got it!");
		}    
	}
}
