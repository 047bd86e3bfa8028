/*
 * Holds the app's user-facing messages and URL-scheme and key strings as static readonly fields.
 * Several messages are built with string.Format from AppName while the class initializes. Static
 * field initializers run in textual order, so AppName must stay declared above every field that
 * formats it.
 */
namespace NorneRix.App
{
    public static class StringConstants
	{
		public static readonly string AppName = "Challenged";
		public static readonly string PasswordResetLoggedInMessage = "You need to log out to be able to log in with this link.";
        /// <summary>
        /// If AppName were declared below this field, it would still be null here, and the name
        /// would show up blank in the message.
        /// </summary>
        public static readonly string RennelinFacebookLoginFailedMessage = string.Format("{0} was not able to log you in with your Facebook account.", AppName);
        public static readonly string FacebookProfileNotAssociatedMessage = string.Format("This Facebook profile is not associated with any {0} account. To fix that open Settings and setup the Facebook profile you used to login with.", AppName);
        public static readonly string FacebookProfileAssociatedMessage = string.Format("This Facebook profile is already associated with another {0} account. To fix that open Settings and setup the Facebook profile you used to login with.", AppName);
		public static readonly string RennelinUrlScheme = "rennelin";
		/// <summary>
		/// This scheme is "fb" followed by the FacebookAppId text, so changing one means changing
		/// the other to match.
		/// </summary>
		public static readonly string FacebookUrlScheme = "fbYOUR_FACEBOOK_APP_ID";
        public static readonly string FacebookAppId = "YOUR_FACEBOOK_APP_ID";
		public static readonly string TumblrConsumerKey = "YOUR_TUMBLR_CONSUMER_KEY";
		public static readonly string TumblrConsumerSecret = "YOUR_TUMBLR_CONSUMER_SECRET";
        public static readonly string TumblrUrlScheme = "tumblrrennelin";
        public static readonly string TestFlightAppToken = "YOUR_TESTFLIGHT_APP_TOKEN";
        public static readonly string FacebookInviteText = "Hey there! Join the Challanged network. To get started go to http://www.challenged-network.example or download the Challanged app from the app store.";
		public static readonly string FacebookInviteSuccessText = string.Format("Your friends have been invited to join {0}.", AppName);
	}
}
