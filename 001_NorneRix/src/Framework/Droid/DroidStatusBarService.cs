using Android.Views;
using NorneRix.Framework.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(DroidStatusBarService))]
namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// Hides the status bar: the activity's window goes full screen (Android does not animate it).
	/// </summary>
	public class DroidStatusBarService : IStatusBarService
	{
		public void HideStatusBar(StatusBarAnimation animation)
		{
			App.Droid.MainActivity.Activity.Window.AddFlags(WindowManagerFlags.Fullscreen);
		}
	}
}
