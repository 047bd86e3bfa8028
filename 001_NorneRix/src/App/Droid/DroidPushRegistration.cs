using NorneRix.App.Droid;
using NorneRix.Framework;
using PushSharp.Client;
using Xamarin.Forms;

[assembly: Dependency(typeof(DroidPushRegistration))]
namespace NorneRix.App.Droid
{
	/// <summary>
	/// Registers the phone for push as the app's start does: once; when it is registered, the kept
	/// registration id is the token.
	/// </summary>
	public class DroidPushRegistration : IPushRegistration
	{
		public void RegisterForPush()
		{
			var context = MainActivity.Activity;
			if (!PushClient.IsRegistered(context))
			{
				PushClient.CheckDevice(context);
				PushClient.CheckManifest(context);
				PushClient.Register(context, PushHandlerBroadcastReceiver.SENDER_IDS);
			}
			else
			{
				PushNotificationHelper.Instance.Token = PushClient.GetRegistrationId(context);
			}
		}
	}
}
