/*
 * Launcher activity that shows the splash theme and immediately starts MainActivity; NoHistory
 * keeps it out of the back stack, so Back does not return here.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content;

namespace NorneRix.App.Droid
{
	[Activity(Theme = "@style/Theme.Splash",
	MainLauncher = true,
	NoHistory = true)]
	public class SplashActivity : Android.App.Activity
	{
		
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			StartActivity(typeof(MainActivity));

		}
	}
}
