// Stands in for Xamarin.Forms' Android platform's Xamarin.Forms.Forms.Init: starts Xamarin.Forms on
// the activity. As Xamarin.Android loads all of the app's assemblies at start, Init loads the ones
// the activity's assembly references; it sets the platform services that Forms core runs on (the
// main looper, timers, sizes, the app's storage), the device (a phone, its screen) and registers
// the [ExportRenderer] and [Dependency] attributes of the loaded assemblies, among them this one's
// ISystemResourcesProvider and IDeserializer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.Dependency (typeof (ResourcesProvider))]
[assembly: Xamarin.Forms.Dependency (typeof (Deserializer))]

namespace Xamarin.Forms
{
	public static partial class Forms
	{
		public static bool IsInitialized { get; private set; }

		public static void Init (Context activity, Bundle bundle)
		{
			Context = activity;
			if (IsInitialized)
				return;
			LoadReferences (activity.GetType ().Assembly, new HashSet<string> ());
			Device.PlatformServices = new AndroidPlatformServices ();
			Device.Info = new AndroidDeviceInfo (activity);
			Device.SetIdiom (TargetIdiom.Phone);
			Registrar.RegisterAll (new[] { typeof (ExportRendererAttribute) });
			IsInitialized = true;
		}

		// The assemblies the app ships with it (the framework's own are left to load when used).
		static void LoadReferences (Assembly assembly, HashSet<string> seen)
		{
			foreach (var name in assembly.GetReferencedAssemblies ()) {
				if (name.Name.StartsWith ("System", StringComparison.Ordinal) || name.Name.StartsWith ("Microsoft", StringComparison.Ordinal)
					|| name.Name == "netstandard" || name.Name == "mscorlib" || !seen.Add (name.Name))
					continue;
				try {
					LoadReferences (Assembly.Load (name), seen);
				} catch (IOException) {
				} catch (BadImageFormatException) {
				}
			}
		}
	}
}
