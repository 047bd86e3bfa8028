// Stands in for Mono.Android's Android.Content.Res.Resources (android.content.res.Resources): the
// display's metrics and the app's resources. An id is found by name in the resource class that the
// app's build generated (the one its ResourceDesignerAttribute names), as aapt numbered them; the
// resource files are those under the resource root (Root: by default the "Resources" folder beside
// the program), e.g. drawable/name.png, layout/Name.xml. A drawable file is a bitmap (png, jpg) or
// an XML <shape> (a GradientDrawable with its solid colour and stroke) or <selector>.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using IOPath = System.IO.Path;

namespace Android.Content.Res
{
	[Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
	public class Resources : Java.Lang.Object
	{
		static readonly Resources system = new Resources (DisplayMetrics.Device);
		static readonly string[] fileTypes = { ".png", ".9.png", ".jpg", ".xml", ".axml" };

		public static string Root { get; set; } = IOPath.Combine (AppContext.BaseDirectory, "Resources");

		public Resources (DisplayMetrics metrics)
		{
			DisplayMetrics = metrics;
		}

		// The system's resources, on the phone's display.
		public static Resources System {
			get { return system; }
		}

		public DisplayMetrics DisplayMetrics { get; private set; }

		// The app's resource class of that type ("Drawable", "Id", "Layout", ...).
		static Type ResourceClass (string type)
		{
			var typeName = CultureInfo.InvariantCulture.TextInfo.ToTitleCase (type);
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				var designer = assembly.GetCustomAttributes<ResourceDesignerAttribute> ().FirstOrDefault (a => a.IsApplication);
				var nested = designer == null ? null : assembly.GetType (designer.FullName)?.GetNestedType (typeName);
				if (nested != null)
					return nested;
			}
			return null;
		}

		// The id of the resource of that type ("drawable", "raw", "id", ...) and name, 0 when there is none.
		public int GetIdentifier (string name, string defType, string defPackage)
		{
			var field = name == null ? null : ResourceClass (defType)?.GetField (name, BindingFlags.Public | BindingFlags.Static);
			return field == null ? 0 : (int) field.GetValue (null);
		}

		// The type ("drawable") and name of a resource id, null when the app has none.
		internal static Tuple<string, string> NameOf (int id)
		{
			foreach (var type in new[] { "drawable", "layout", "id", "raw" }) {
				var field = ResourceClass (type)?.GetFields (BindingFlags.Public | BindingFlags.Static)
					.FirstOrDefault (f => f.FieldType == typeof (int) && (int) f.GetValue (null) == id);
				if (field != null)
					return Tuple.Create (type, field.Name);
			}
			return null;
		}

		// The name of a resource ("comments_button" for Resource.Id.comments_button).
		public string GetResourceEntryName (int resid)
		{
			var name = NameOf (resid);
			if (name == null)
				throw new NotFoundException ("Unable to find resource ID #0x" + resid.ToString ("x"));
			return name.Item2;
		}

		// The file of a resource (in a folder of its type, e.g. drawable or drawable-xxhdpi), null when none.
		internal string FindFile (int id)
		{
			var name = NameOf (id);
			if (name == null || !Directory.Exists (Root))
				return null;
			return Directory.EnumerateDirectories (Root)
				.Where (d => IOPath.GetFileName (d).Split ('-') [0] == name.Item1)
				.SelectMany (d => fileTypes.Select (t => IOPath.Combine (d, name.Item2 + t)))
				.FirstOrDefault (File.Exists)
				?? Directory.EnumerateDirectories (Root).Where (d => IOPath.GetFileName (d).Split ('-') [0] == name.Item1)
					.SelectMany (Directory.EnumerateFiles)
					.FirstOrDefault (f => string.Equals (IOPath.GetFileName (f).Split ('.') [0], name.Item2, StringComparison.OrdinalIgnoreCase));
		}

		public Drawable GetDrawable (int id)
		{
			var path = FindFile (id);
			if (path == null)
				throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			if (!path.EndsWith (".xml", StringComparison.Ordinal) && !path.EndsWith (".axml", StringComparison.Ordinal))
				return new BitmapDrawable (BitmapFactory.DecodeFile (path));
			return Inflate (XElement.Load (path));
		}

		Drawable Inflate (XElement element)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			switch (element.Name.LocalName) {
			case "selector":
				var list = new StateListDrawable ();
				foreach (var item in element.Elements ("item")) {
					var states = item.Attributes ().Where (a => a.Name.Namespace == android && a.Name.LocalName.StartsWith ("state_", StringComparison.Ordinal))
						.Select (a => (a.Value == "true" ? 1 : -1) * StateId (a.Name.LocalName)).ToArray ();
					var drawable = (string) item.Attribute (android + "drawable");
					list.AddState (states, drawable == null ? Inflate (item.Elements ().First ()) : GetDrawable (GetIdentifier (drawable.Split ('/') [1], "drawable", null)));
				}
				return list;
			default:
				var shape = new GradientDrawable ();
				var solid = (string) element.Element ("solid")?.Attribute (android + "color");
				if (solid != null)
					shape.SetColor (Color.ParseColor (solid));
				var stroke = element.Element ("stroke");
				if (stroke != null)
					shape.SetStroke ((int) TypedValue.ApplyDimension (ComplexUnitType.Dip, float.Parse (((string) stroke.Attribute (android + "width")).Replace ("dp", ""), CultureInfo.InvariantCulture), DisplayMetrics),
						Color.ParseColor ((string) stroke.Attribute (android + "color")));
				return shape;
			}
		}

		static int StateId (string name)
		{
			switch (name) {
			case "state_pressed":
				return Android.Resource.Attribute.StatePressed;
			case "state_focused":
				return Android.Resource.Attribute.StateFocused;
			default:
				return Android.Resource.Attribute.StateEnabled;
			}
		}

		[Register ("android/content/res/Resources$NotFoundException", DoNotGenerateAcw = true)]
		public class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException (string name) : base (name)
			{
			}
		}
	}
}
