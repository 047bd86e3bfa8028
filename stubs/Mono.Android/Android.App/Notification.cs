// Stands in for Mono.Android's Android.App.Notification, NotificationManager, PendingIntent and
// PendingIntentFlags (android.app): a notification in the status bar, what a tap on it starts, and
// the manager that shows it. The manager keeps the notifications showing, by id (a new one with the
// same id takes the place of the old; an app may notify from any thread); Tap does what a tap on one
// does: sends its content intent (the notification goes when it auto-cancels); Dismiss, a swipe.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Notification", DoNotGenerateAcw = true)]
	public class Notification : Java.Lang.Object
	{
		public int Color { get; set; }
		public string Title { get; set; }
		public string Text { get; set; }
		public string BigText { get; set; }
		public int SmallIcon { get; set; }
		public int Number { get; set; }
		public Android.Net.Uri Sound { get; set; }
		public bool AutoCancel { get; set; }
		public PendingIntent ContentIntent { get; set; }
	}

	[Register ("android/app/NotificationManager", DoNotGenerateAcw = true)]
	public class NotificationManager : Java.Lang.Object
	{
		static readonly Dictionary<int, Notification> shown = new Dictionary<int, Notification> ();

		internal NotificationManager ()
		{
		}

		// The notifications showing, by id, as they are now.
		public static IReadOnlyDictionary<int, Notification> Shown {
			get { lock (shown) return new Dictionary<int, Notification> (shown); }
		}

		public void Notify (int id, Notification notification)
		{
			lock (shown)
				shown [id] = notification;
		}

		public void Cancel (int id)
		{
			lock (shown)
				shown.Remove (id);
		}

		public static void Tap (int id)
		{
			Notification notification;
			lock (shown) {
				notification = shown [id];
				if (notification.AutoCancel)
					shown.Remove (id);
			}
			notification.ContentIntent?.Send ();
		}

		// What swiping one away does.
		public static void Dismiss (int id)
		{
			lock (shown)
				shown.Remove (id);
		}
	}

	[Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
	public sealed class PendingIntent : Java.Lang.Object
	{
		readonly Intent intent;

		PendingIntent (Intent intent)
		{
			this.intent = intent;
		}

		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			return new PendingIntent (new Intent (intent));
		}

		public void Send ()
		{
			ActivityHost.Start (intent);
		}
	}

	[System.Flags]
	public enum PendingIntentFlags
	{
		OneShot = 1073741824,
		NoCreate = 536870912,
		CancelCurrent = 268435456,
		UpdateCurrent = 134217728,
	}
}
