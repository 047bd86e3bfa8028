// Stands in for Mono.Android's Android.Content.ContextWrapper (android.content.ContextWrapper): a
// context that hands every call to its base context.
using System;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public class ContextWrapper : Context
	{
		Context baseContext;

		public ContextWrapper (Context @base)
		{
			baseContext = @base;
		}

		/// <summary>
		/// A wrapper made from a Java handle has no base context here until Attach runs, so every
		/// forwarding member throws NullReferenceException; in Mono.Android these calls go to the
		/// Java object.
		/// </summary>
		protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context BaseContext {
			get { return baseContext; }
		}

		protected virtual void AttachBaseContext (Context @base)
		{
			if (baseContext != null)
				throw new Java.Lang.IllegalStateException ("Base context already set");
			baseContext = @base;
		}

		// The host attaches a context to the activities and application it creates.
		internal void Attach (Context @base)
		{
			AttachBaseContext (@base);
		}

		public override Resources Resources { get { return baseContext.Resources; } }
		public override AssetManager Assets { get { return baseContext.Assets; } }
		public override string PackageName { get { return baseContext.PackageName; } }
		public override ContentResolver ContentResolver { get { return baseContext.ContentResolver; } }
		public override Context ApplicationContext { get { return baseContext.ApplicationContext; } }

		public override Java.Lang.Object GetSystemService (string name)
		{
			return baseContext.GetSystemService (name);
		}

		public override void StartActivity (Intent intent)
		{
			baseContext.StartActivity (intent);
		}

		public override ComponentName StartService (Intent service)
		{
			return baseContext.StartService (service);
		}

		public override Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			return baseContext.RegisterReceiver (receiver, filter);
		}

		public override void UnregisterReceiver (BroadcastReceiver receiver)
		{
			baseContext.UnregisterReceiver (receiver);
		}
	}
}
