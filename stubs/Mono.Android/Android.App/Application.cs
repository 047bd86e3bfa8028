// Stands in for Mono.Android's Android.App.Application (android.app.Application): the app's
// process-wide context, made by the host before the first activity. Context is the application
// context, and SynchronizationContext the main thread's (the main looper's).
using System;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : ContextWrapper
	{
		public Application () : base (null)
		{
		}

		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public static Context Context {
			get { return ActivityHost.Application; }
		}

		public static SynchronizationContext SynchronizationContext {
			get { return Looper.MainLooper.SynchronizationContext; }
		}

		public virtual void OnCreate ()
		{
		}
	}
}
