// Stands in for the Facebook SDK's web dialogs (Xamarin.Facebook.Widget.WebDialog): the requests
// dialog, where the user sends the app's request (its message and parameters) to Facebook friends.
// A plain stand-in: there is no Facebook here, so, as the login does (LoginManager), Show hands the
// request to "Facebook" as an intent for the system, started for a result from the SDK's own
// activity; when the user comes back, the dialog's listener gets the request's id under "request"
// (Ok), a FacebookException (an "error" extra in the result data) or, cancelled, a
// FacebookOperationCanceledException.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Xamarin.Facebook.Widget
{
	[Register ("com/facebook/widget/WebDialog", DoNotGenerateAcw = true)]
	public class WebDialog : Java.Lang.Object
	{
		public const string ActionRequests = "com.facebook.APPREQUESTS";

		// The dialog showing, which the SDK's activity answers.
		static WebDialog showing;

		readonly Context context;
		readonly Bundle parameters;
		readonly IOnCompleteListener listener;

		WebDialog (Context context, Bundle parameters, IOnCompleteListener listener)
		{
			this.context = context;
			this.parameters = parameters;
			this.listener = listener;
		}

		public void Show ()
		{
			showing = this;
			context.StartActivity (typeof (DialogActivity));
		}

		public interface IOnCompleteListener : IJavaObject
		{
			void OnComplete (Bundle values, FacebookException error);
		}

		public class RequestsDialogBuilder
		{
			readonly Context context;
			readonly Bundle parameters;
			IOnCompleteListener listener;

			public RequestsDialogBuilder (Context context, Bundle parameters)
			{
				this.context = context;
				this.parameters = parameters;
			}

			public RequestsDialogBuilder SetOnCompleteListener (IOnCompleteListener listener)
			{
				this.listener = listener;
				return this;
			}

			public WebDialog Build ()
			{
				return new WebDialog (context, parameters, listener);
			}
		}

		// The SDK's activity that asks Facebook for the dialog showing and gives its listener the answer.
		sealed class DialogActivity : Activity
		{
			WebDialog dialog;

			protected override void OnCreate (Bundle savedInstanceState)
			{
				base.OnCreate (savedInstanceState);
				dialog = showing;
				StartActivityForResult (new Intent (ActionRequests).PutExtras (dialog.parameters), 1);
			}

			protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
			{
				var error = data?.GetStringExtra (Login.LoginManager.ExtraError);
				Finish ();
				if (error != null) {
					dialog.listener?.OnComplete (null, new FacebookException (error));
				} else if (resultCode == Result.Ok) {
					var values = new Bundle ();
					values.PutString ("request", Guid.NewGuid ().ToString ("N"));
					dialog.listener?.OnComplete (values, null);
				} else {
					dialog.listener?.OnComplete (null, new FacebookOperationCanceledException ("The user cancelled the dialog"));
				}
			}
		}
	}
}
