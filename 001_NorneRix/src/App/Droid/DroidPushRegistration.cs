using NorneRix.App.Droid;
using NorneRix.Framework;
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
			MainActivity.RegisterForPush(MainActivity.Activity);
		}
	}
}
