// Stands in for Android.Support.V4.App.NotificationCompat (the support library's notification
// builder): builds an Android.App.Notification from what it is given.
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Android.Support.V4.App
{
	/// <summary>
	/// Fluent setters write straight onto a single Notification, which Build returns after applying
	/// the style, if one was set.
	/// </summary>
	[Register ("android/support/v4/app/NotificationCompat", DoNotGenerateAcw = true)]
	public class NotificationCompat : Java.Lang.Object
	{
		[Register ("android/support/v4/app/NotificationCompat$Style", DoNotGenerateAcw = true)]
		public abstract class Style : Java.Lang.Object
		{
			internal abstract void Apply (Notification notification);
		}

		[Register ("android/support/v4/app/NotificationCompat$BigTextStyle", DoNotGenerateAcw = true)]
		public class BigTextStyle : Style
		{
			string bigText;

			public BigTextStyle ()
			{
			}

			public BigTextStyle BigText (string cs)
			{
				bigText = cs;
				return this;
			}

			internal override void Apply (Notification notification)
			{
				notification.BigText = bigText;
			}
		}

		[Register ("android/support/v4/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification ();
			Style style;

			/// <summary>
			/// The context is ignored in this stub, unlike the support library's builder, which
			/// keeps it to build the notification.
			/// </summary>
			public Builder (Context context)
			{
			}

			public Builder SetAutoCancel (bool autoCancel) { notification.AutoCancel = autoCancel; return this; }
			public Builder SetContentIntent (PendingIntent intent) { notification.ContentIntent = intent; return this; }
			public Builder SetContentTitle (string title) { notification.Title = title; return this; }
			public Builder SetContentText (string text) { notification.Text = text; return this; }
			public Builder SetNumber (int number) { notification.Number = number; return this; }
			public Builder SetSmallIcon (int icon) { notification.SmallIcon = icon; return this; }
			public Builder SetSound (Android.Net.Uri sound) { notification.Sound = sound; return this; }
			public Builder SetStyle (Style style) { this.style = style; return this; }

			/// <summary>
			/// Every Build call returns the same Notification object, so setters called after Build
			/// change a notification already returned, unlike the support library, which builds a
			/// new one each time.
			/// </summary>
			public Notification Build ()
			{
				style?.Apply (notification);
				return notification;
			}
		}
	}
}
