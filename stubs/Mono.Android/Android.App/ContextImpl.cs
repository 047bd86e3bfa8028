// Stands in for Android's android.app.ContextImpl: the base context of the app's activities and of
// its Application, over the host: the app's resources, assets, package (the assembly of its launcher activity), content providers, the
// system services by name (each context keeps its own, made for the context it serves), and
// activity starts and receivers, handed to ActivityHost.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.OS;

namespace Android.App
{
	sealed class ContextImpl : Context
	{
		// The system services the stand-in phone offers, made for a context.
		static readonly Dictionary<string, Func<Context, Java.Lang.Object>> systemServices = new Dictionary<string, Func<Context, Java.Lang.Object>> {
			{ PowerService, context => new PowerManager () },
			{ InputMethodService, context => new Android.Views.InputMethods.InputMethodManager () },
			{ LayoutInflaterService, context => new Android.Views.LayoutInflater (context) },
			{ NotificationService, context => new NotificationManager () },
			{ TelephonyService, context => new Android.Telephony.TelephonyManager () },
		};

		readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object> ();
		readonly Context outerContext;

		public ContextImpl (Context outerContext)
		{
			this.outerContext = outerContext;
		}

		public override Resources Resources { get { return ActivityHost.AppResources; } }
		public override AssetManager Assets { get { return ActivityHost.AppAssets; } }
		public override string PackageName { get { return ActivityHost.PackageName; } }
		public override ContentResolver ContentResolver { get { return ActivityHost.AppContentResolver; } }
		public override Context ApplicationContext { get { return ActivityHost.Application; } }

		public override Java.Lang.Object GetSystemService (string name)
		{
			Func<Context, Java.Lang.Object> create;
			lock (services) {
				Java.Lang.Object service;
				if (!services.TryGetValue (name, out service) && systemServices.TryGetValue (name, out create))
					services [name] = service = create (outerContext);
				return service;
			}
		}

		public override void StartActivity (Intent intent)
		{
			ActivityHost.StartActivity (null, intent, -1);
		}

		public override ComponentName StartService (Intent service)
		{
			ActivityHost.StartService (service);
			return new ComponentName (service.Component);
		}

		public override Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			ActivityHost.RegisterReceiver (outerContext, receiver, filter);
			return null;
		}

		public override void UnregisterReceiver (BroadcastReceiver receiver)
		{
			ActivityHost.UnregisterReceiver (receiver);
		}
	}
}
