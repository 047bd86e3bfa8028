// Stands in for Mono.Android's Android.App.Dialog (android.app.Dialog): a window shown over its
// activity (the context it is made with). While it shows, the Back key goes to it: a cancelable
// dialog is cancelled.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[Register ("android/app/Dialog", DoNotGenerateAcw = true)]
	public class Dialog : Java.Lang.Object
	{
		bool cancelable = true;

		public Dialog (Context context)
		{
			Context = context;
			Window = new Window (context);
		}

		protected Dialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context Context { get; private set; }

		public Window Window { get; private set; }

		public bool IsShowing { get; private set; }

		public event EventHandler CancelEvent;

		public void SetContentView (View view)
		{
			Window.SetContentView (view);
		}

		public virtual void SetCancelable (bool flag)
		{
			cancelable = flag;
		}

		public virtual void Show ()
		{
			if (IsShowing)
				return;
			var owner = Context as Activity;
			if (owner == null || owner.IsDestroyed)
				throw new Java.Lang.RuntimeException ("Unable to add window -- token null is not valid; is your activity running?");
			owner.Dialogs.Add (this);
			IsShowing = true;
		}

		public virtual void Dismiss ()
		{
			if (!IsShowing)
				return;
			((Activity) Context).Dialogs.Remove (this);
			IsShowing = false;
		}

		public virtual void Cancel ()
		{
			CancelEvent?.Invoke (this, EventArgs.Empty);
			Dismiss ();
		}

		public virtual void OnBackPressed ()
		{
			if (cancelable)
				Cancel ();
		}
	}
}
