// Stands in for Mono.Android's Android.App.Activity (android.app.Activity): one screen of the app.
// ActivityHost makes it from the intent that names it and drives its lifecycle on the main thread
// as Android does (OnCreate, OnStart, OnResume; OnPause, OnStop, OnRestart; OnDestroy once
// finished), hands it new intents and the results of the activities it started for a result, and
// the Back key (OnBackPressed, which finishes it unless overridden).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : ContextWrapper
	{
		internal enum LifeState { New, Created, Started, Resumed, Paused, Stopped, Destroyed }

		internal LifeState State;
		// Who started it for a result, with what request code, and the result it sets.
		internal Activity ResultTo;
		internal int RequestCode = -1;
		internal Result ResultCode = Result.Canceled;
		internal Intent ResultData;
		// The dialogs showing over it, the top one last.
		internal readonly List<Dialog> Dialogs = new List<Dialog> ();
		Window window;

		public Activity () : base (null)
		{
		}

		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Intent Intent { get; set; }

		public Window Window {
			get { return window ?? (window = new Window (this)); }
		}

		public View CurrentFocus {
			get { return Window.CurrentFocus; }
		}

		public Application Application {
			get { return ActivityHost.Application; }
		}

		public bool IsFinishing { get; private set; }

		public bool IsDestroyed {
			get { return State == LifeState.Destroyed; }
		}

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnRestart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnNewIntent (Intent intent) { }
		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) { }

		public virtual bool OnPrepareOptionsMenu (IMenu menu)
		{
			return true;
		}

		// Back, when no dialog takes it: ends the activity.
		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		// The host calls the lifecycle through these.
		internal void PerformCreate (Bundle savedInstanceState) { OnCreate (savedInstanceState); }
		internal void PerformStart () { OnStart (); }
		internal void PerformRestart () { OnRestart (); }
		internal void PerformResume () { OnResume (); }
		internal void PerformPause () { OnPause (); }
		internal void PerformStop () { OnStop (); }
		internal void PerformDestroy () { OnDestroy (); }
		internal void PerformNewIntent (Intent intent) { OnNewIntent (intent); }
		internal void PerformActivityResult (int requestCode, Result resultCode, Intent data) { OnActivityResult (requestCode, resultCode, data); }

		public override void StartActivity (Intent intent)
		{
			ActivityHost.StartActivity (this, intent, -1);
		}

		public virtual void StartActivityForResult (Intent intent, int requestCode)
		{
			ActivityHost.StartActivity (this, intent, requestCode);
		}

		public void SetResult (Result resultCode)
		{
			SetResult (resultCode, null);
		}

		public void SetResult (Result resultCode, Intent data)
		{
			ResultCode = resultCode;
			ResultData = data;
		}

		public virtual void Finish ()
		{
			IsFinishing = true;
			ActivityHost.Finish (this);
		}

		public void RunOnUiThread (Action action)
		{
			if (Looper.MainLooper.IsCurrentThread)
				action ();
			else
				Looper.MainLooper.Post (action);
		}

		public void SetContentView (View view)
		{
			Window.SetContentView (view);
		}

		public ICursor ManagedQuery (Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			return ContentResolver.Query (uri, projection, selection, selectionArgs, sortOrder);
		}
	}
}
