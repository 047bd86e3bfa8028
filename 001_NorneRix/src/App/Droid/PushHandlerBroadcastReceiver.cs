/*
 * Receives Google Cloud Messaging broadcasts through PushSharp and turns each message into a
 * single Android notification that opens MainActivity. The receiver is declared for the GCM
 * receive, registration and retry intents and hands them to PushHandlerService. The service's
 * callbacks log registration changes and errors, and on registration store the token on
 * PushNotificationHelper.Instance for shared code. OnMessage takes the B or T extra as the
 * notification's key and id, reads the title and body from the notification JSON extra, and passes
 * them to createNotification, which posts them.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Util;
using PushSharp;
using PushSharp.Client;
using System.Text;
using Xamarin.Forms.Platform.Android;
using NorneRix.Framework;
using Android.Support.V4.App;
using Newtonsoft.Json;
using Android.Preferences;
using NorneRix.App.Droid;
using NorneRix.App;

// the permission resource MUST be named {ApplicationID}.permission.C2D_MESSAGE (even on Windows Phone)
[assembly: Permission(Name="@PACKAGE_NAME@.permission.C2D_MESSAGE")]
[assembly: UsesPermission(Name="@PACKAGE_NAME@.permission.C2D_MESSAGE")]

namespace NorneRix.App.Droid
{
[BroadcastReceiver(Permission="com.google.android.c2dm.permission.SEND")]
[IntentFilter (new string[] {"com.google.android.c2dm.intent.RECEIVE"}, Categories = new string[] {"@PACKAGE_NAME@"})]
[IntentFilter (new string[]{"com.google.android.c2dm.intent.REGISTRATION"}, Categories = new string[] {"@PACKAGE_NAME@"})]
[IntentFilter (new string[]{"com.google.android.gcm.intent.RETRY"}, Categories = new string[] {"@PACKAGE_NAME@"})]
public class PushHandlerBroadcastReceiver : PushHandlerBroadcastReceiverBase<PushHandlerService>
{
	// Sender ids that PushHandlerService's constructor passes to the PushSharp base service.
	public static string[] SENDER_IDS = new string[]{"YOUR_GCM_SENDER_ID"};
	// Log tag used by every log call in the service.
	public const string TAG = "PushSharp-GCM";

}

[Service]
public class PushHandlerService : PushHandlerServiceBase
{
	public PushHandlerService() : base (PushHandlerBroadcastReceiver.SENDER_IDS) { }

	protected override void OnRegistered (Context context, string registrationId)
	{
		PushNotificationHelper.Instance.Token = registrationId;
		Log.Verbose(PushHandlerBroadcastReceiver.TAG, "GCM Registered: " + registrationId);
	}

	protected override void OnUnRegistered (Context context, string registrationId)
	{
		Log.Verbose (PushHandlerBroadcastReceiver.TAG, "GCM Unregistered: " + registrationId);
	}

    protected override void OnMessage(Context context, Intent intent)
    {
        Log.Info(PushHandlerBroadcastReceiver.TAG, "GCM Message Received!");
        var msg = new StringBuilder();
        var key = "";
        var betID = "";
        if (intent != null && intent.Extras != null)
        {
            // If both B and T are present, whichever key the Bundle enumerates later sets key and
            // betID; with neither, both stay empty strings.
            foreach (var key1 in intent.Extras.KeySet())
            {
                if (key1 == "B") {
                    betID = intent.Extras.Get (key1).ToString();
                    key = "B";
                }
                if (key1 == "T") {
                    betID = intent.Extras.Get (key1).ToString();
                    key = "T";
                }

                msg.AppendLine(key1 + "=" + intent.Extras.Get(key1).ToString());
            }
        }

        // Title and body come from the "notification" extra (JSON); a message without it still
        // gets a notification, without title or text.
        NotificationInfo ni = new NotificationInfo(intent.Extras);
        createNotification(context, key, betID, ni.notification.title, ni.notification.body);
        return;
    }

    /// <summary>
    /// Reads the flat string extras B, C and collapse_key plus the nested notification JSON from a
    /// message bundle; the constructor does not fill the from property.
    /// </summary>
    class NotificationInfo
    {

        public NotificationInfo(Bundle bundle)
        {
            B = bundle.GetString("B");
            C = bundle.GetString("C");
            // The ?? "{}" fallback keeps notification non-null, so OnMessage can read its fields.
            notification = JsonConvert.DeserializeObject <NotificationData>(bundle.GetString("notification") ?? "{}");
            collapse_key = bundle.GetString("collapse_key");
        }

        public NotificationInfo() : base()
        {
        }

        public string B { get; set; }
        public string C { get; set; }
        public string from { get; set; }

        public NotificationData notification { get; set; }
        public string collapse_key { get; set; }
    }

    public class NotificationData
    {
        public NotificationData() : base()
        {
        }

        public string body { get; set; }
        public string title { get; set; }
    }

    protected override bool OnRecoverableError (Context context, string errorId)
	{
		Log.Warn (PushHandlerBroadcastReceiver.TAG, "Recoverable Error: " + errorId);
		return base.OnRecoverableError (context, errorId);
	}

	protected override void OnError (Context context, string errorId)
	{
		Log.Error (PushHandlerBroadcastReceiver.TAG, "GCM Error: " + errorId);
	}

    void createNotification(Context context, String key, String betID, String title, string desc)
    {
        Intent intent2 = new Intent(context, typeof(MainActivity));
        // ClearTop with SingleTop brings an existing MainActivity forward and delivers these
        // extras to it, rather than stacking a new instance.
        intent2.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
        intent2.PutExtra("key", key);
        intent2.PutExtra("bet_id", betID);
        // Pending intents are matched on action but not on extras, so a per-bet action keeps each
        // bet's intent distinct. UpdateCurrent refreshes the extras when the same bet arrives
        // again.
        intent2.SetAction("actionstring" + betID);
        PendingIntent contentIntent = PendingIntent.GetActivity(context, 0, intent2, PendingIntentFlags.UpdateCurrent);

        var builder = new NotificationCompat.Builder(this)
            .SetAutoCancel(true)
            .SetContentIntent(contentIntent)
            .SetContentTitle(title)
            .SetNumber(0)
            .SetSmallIcon(getNotificationIcon())
            .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
            .SetStyle(new NotificationCompat.BigTextStyle().BigText(desc))
            .SetContentText(desc);
        Android.App.Notification notification = builder.Build();

        if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
        {
            // The accent colour is applied only on Lollipop or later, matching the white icon
            // chosen there.
            notification.Color = AppMasterStyle.ColorLightBlue.ToAndroid().ToArgb();
        }

        NotificationManager notificationManager = GetSystemService(NotificationService) as NotificationManager;
        // Because the id is always 0, each new notification replaces the one shown before.
        notificationManager.Notify(0, notification);
    }

    int getNotificationIcon()
	{
		// Lollipop and later render status icons as white silhouettes, so the dedicated status
		// icon is used there and the app icon otherwise.
		bool useWhiteIcon = (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop);
		return useWhiteIcon ? Resource.Drawable.ic_stat_notification : Resource.Drawable.app_icon;
	}
}
}
