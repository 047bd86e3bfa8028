// Stands in for Mono.Android's Android.Content.Context (android.content.Context): the app's access
// to its resources, package and the system services. As on Android, a concrete context (an
// activity or the application) supplies these.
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

		static readonly Android.Content.PM.PackageManager packageManager = new Android.Content.PM.PackageManager ();

		protected Context ()
		{
		}

		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public abstract Resources Resources { get; }

		public abstract Java.Lang.Object GetSystemService (string name);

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
