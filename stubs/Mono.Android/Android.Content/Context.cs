// Stands in for Mono.Android's Android.Content.Context (android.content.Context), named in binding signatures.
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		static readonly Android.Content.PM.PackageManager packageManager = new Android.Content.PM.PackageManager ();

		protected Context ()
		{
		}

		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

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
