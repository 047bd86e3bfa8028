// Stands in for the Android dialog that Xamarin.Forms' Android platform shows over the activity for
// a page's DisplayAlert, DisplayActionSheet or DisplayPromptAsync. Its Request (AlertArguments,
// ActionSheetArguments or PromptArguments) holds what the dialog shows; the dialog closes once the
// request is answered (its SetResult). Back cancels it: an alert answers false, an action sheet or
// prompt null.
using System;
using System.Threading.Tasks;
using Android.App;

namespace Xamarin.Forms.Platform.Android
{
	public sealed class PageDialog : Dialog
	{
		internal PageDialog (Activity activity, object request, Task answered, Action cancel) : base (activity)
		{
			Request = request;
			CancelEvent += (sender, e) => cancel ();
			answered.ContinueWith (t => activity.RunOnUiThread (Dismiss), TaskContinuationOptions.ExecuteSynchronously);
		}

		public object Request { get; private set; }
	}
}
