/*
 * Broadcast receiver that raises the static OnScreenLock event when a screen-off intent arrives.
 * Because the event is static, subscribers hear broadcasts from any instance.
 */
using System;
using Android.App;
using Android.Content;

namespace NorneRix.App.Droid
{
	[BroadcastReceiver(Enabled = true)]
	[IntentFilter(new[] { "android.intent.action.ACTION_SCREEN_OFF" })]
	public class ScreenReceiver : BroadcastReceiver
	{
		public ScreenReceiver()
		{
		}
		public static event Action OnScreenLock;

		public override void OnReceive(Context context, Intent intent)
		{
			if (intent.Action == Android.Content.Intent.ActionScreenOff)
			{
				if (OnScreenLock != null)
				{
					OnScreenLock();
				}
			}
		}

	}

}
