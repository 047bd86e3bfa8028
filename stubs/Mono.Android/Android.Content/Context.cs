// Stands in for Mono.Android's Android.Content.Context (android.content.Context): the app's access
// to its resources, assets, package, content and the system services, and its requests to the
// system (start an activity, receive broadcasts). As on Android, a concrete context (an activity or
// the application, over the host's ContextImpl) supplies these.
using System;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		public const string PowerService = "power";
		public const string InputMethodService = "input_method";
		public const string LayoutInflaterService = "layout_inflater";
		public const string NotificationService = "notification";
		public const string TelephonyService = "phone";

		static readonly Android.Content.PM.PackageManager packageManager = new Android.Content.PM.PackageManager ();

		protected Context ()
		{
		}

		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public abstract Resources Resources { get; }

		public abstract Java.Lang.Object GetSystemService (string name);

		public abstract AssetManager Assets { get; }

		public abstract ContentResolver ContentResolver { get; }

		public abstract Context ApplicationContext { get; }

		public abstract void StartActivity (Intent intent);

		// Xamarin's shortcut: starts the activity of that class.
		public void StartActivity (Type type)
		{
			StartActivity (new Intent (this, type));
		}

		public abstract ComponentName StartService (Intent service);

		public abstract Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter);

		public abstract void UnregisterReceiver (BroadcastReceiver receiver);

		/// <summary>
		/// The package of a context is the assembly that declares its class.
		/// </summary>
		public virtual string PackageName {
			get { return GetType ().Assembly.GetName ().Name; }
		}

		public virtual Android.Content.PM.PackageManager PackageManager {
			get { return packageManager; }
		}
	}
}
