/*
 * Defines the one-letter keys used to tag push notification data, and the record of one
 * notification: the customer and device token it targets, its delivery status, and its title,
 * text, text length and sound.
 */
namespace NorneRix.DataObjects
{
	public static class PushNotificationKeys
	{
		public const string NotificationId      = "N"; // a number
		public const string BroadcastReceiverId = "G";
		public const string BetId	            = "B";
		public const string CustomerId          = "C";
		public const string Length              = "L"; // used to flag truncated notification messages
        public const string PostId              = "P";
        public const string ThreadId            = "T"; // NewsFeeds on th portal
	}

	public class PushNotification : IdentityDataObject
	{
		public string CustomerId { get; set; }
		public string DeviceToken { get; set; }
		public PushNotificationStatus Status { get; set; }
		public string Title { get; set; }
		public string Text { get; set; }
		public int TextLength { get; set; }
		public string Sound { get; set; }
	}
}
