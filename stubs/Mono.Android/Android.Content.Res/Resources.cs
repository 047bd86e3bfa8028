// Stands in for Mono.Android's Android.Content.Res.Resources (android.content.res.Resources): the
// display's metrics and the app's resource ids. An id is found by name in the resource class that
// the app's build generated (the one its ResourceDesignerAttribute names), as aapt numbered them.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
	[Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
	public class Resources : Java.Lang.Object
	{
		static readonly Resources system = new Resources (DisplayMetrics.Device);

		public Resources (DisplayMetrics metrics)
		{
			DisplayMetrics = metrics;
		}

		// The system's resources, on the phone's display.
		public static Resources System {
			get { return system; }
		}

		public DisplayMetrics DisplayMetrics { get; private set; }

		// The id of the resource of that type ("drawable", "raw", "id", ...) and name, 0 when there is none.
		public int GetIdentifier (string name, string defType, string defPackage)
		{
			var typeName = CultureInfo.InvariantCulture.TextInfo.ToTitleCase (defType);
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				var designer = assembly.GetCustomAttributes<ResourceDesignerAttribute> ().FirstOrDefault (a => a.IsApplication);
				var resourceClass = designer == null ? null : assembly.GetType (designer.FullName);
				var field = resourceClass?.GetNestedType (typeName)?.GetField (name, BindingFlags.Public | BindingFlags.Static);
				if (field != null)
					return (int) field.GetValue (null);
			}
			return 0;
		}
	}
}
