// Stands in for Mono.Android's Android.Views.LayoutInflater (android.view.LayoutInflater): builds a
// layout's views from its XML file (the app's layout resource of that id, see Resources). Each
// element is a view of that class (a short name is an Android.Widget or Android.Views class, a
// dotted one is looked up in the loaded assemblies), made with the context; its android:id
// (@+id/name or @id/name) is the app's Resource.Id.name, its size, margins, padding, visibility,
// text, orientation, gravity and background are set as the XML gives them, and its child elements
// are its children.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	[Register ("android/view/LayoutInflater", DoNotGenerateAcw = true)]
	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

		internal LayoutInflater (Context context)
		{
			Context = context;
		}

		public Context Context { get; private set; }

		public static LayoutInflater From (Context context)
		{
			return (LayoutInflater) context.GetSystemService (Context.LayoutInflaterService);
		}

		// The layout's root view (added to root, when one is given).
		public View Inflate (int resource, ViewGroup root)
		{
			var path = Context.Resources.FindFile (resource);
			if (path == null)
				throw new Android.Content.Res.Resources.NotFoundException ("Resource ID #0x" + resource.ToString ("x"));
			var view = Build (XElement.Load (path), root);
			root?.AddView (view);
			// When a root is given, Android returns root itself. This stub returns the inflated
			// view either way.
			return view;
		}

		View Build (XElement element, ViewGroup parent)
		{
			var view = (View) Activator.CreateInstance (ViewType (element.Name.LocalName), Context);
			var id = Value (element, "id");
			if (id != null)
				view.Id = Context.Resources.GetIdentifier (id.Substring (id.IndexOf ('/') + 1), "id", Context.PackageName);
			var lp = parent == null ? new ViewGroup.MarginLayoutParams (Size (Value (element, "layout_width")), Size (Value (element, "layout_height")))
				: parent.NewLayoutParams (Size (Value (element, "layout_width")), Size (Value (element, "layout_height")));
			var margins = lp as ViewGroup.MarginLayoutParams;
			if (margins != null) {
				// Android uses layout_margin in place of the single-side margins, but here they
				// are added. For example, layout_margin 4dp with layout_marginLeft 2dp gives a 6dp
				// left margin. The padding below is added the same way.
				int margin = Dimension (Value (element, "layout_margin"));
				margins.SetMargins (Dimension (Value (element, "layout_marginLeft")) + margin, Dimension (Value (element, "layout_marginTop")) + margin,
					Dimension (Value (element, "layout_marginRight")) + margin, Dimension (Value (element, "layout_marginBottom")) + margin);
			}
			var weight = Value (element, "layout_weight");
			if (weight != null && lp is LinearLayout.LayoutParams)
				((LinearLayout.LayoutParams) lp).Weight = float.Parse (weight, CultureInfo.InvariantCulture);
			view.LayoutParameters = lp;
			int padding = Dimension (Value (element, "padding"));
			view.SetPadding (Dimension (Value (element, "paddingLeft")) + padding, Dimension (Value (element, "paddingTop")) + padding,
				Dimension (Value (element, "paddingRight")) + padding, Dimension (Value (element, "paddingBottom")) + padding);
			switch (Value (element, "visibility")) {
			case "invisible":
				view.Visibility = ViewStates.Invisible;
				break;
			case "gone":
				view.Visibility = ViewStates.Gone;
				break;
			}
			var background = Value (element, "background");
			if (background != null && background.StartsWith ("#", StringComparison.Ordinal))
				view.SetBackgroundColor (Color.ParseColor (background));
			else if (background != null)
				view.SetBackgroundResource (Context.Resources.GetIdentifier (background.Substring (background.IndexOf ('/') + 1), "drawable", Context.PackageName));
			var src = Value (element, "src");
			if (src != null && view is ImageView)
				((ImageView) view).SetImageResource (Context.Resources.GetIdentifier (src.Substring (src.IndexOf ('/') + 1), "drawable", Context.PackageName));
			// A @string/ reference is shown as written, unlike Android, which looks the string up.
			var text = Value (element, "text");
			if (text != null && view is TextView)
				((TextView) view).Text = text;
			var textSize = Value (element, "textSize");
			if (textSize != null && view is TextView)
				((TextView) view).SetTextSize (ComplexUnitType.Px, Dimension (textSize));
			var layout = view as LinearLayout;
			if (layout != null && Value (element, "orientation") == "vertical")
				layout.Orientation = Orientation.Vertical;
			var group = view as ViewGroup;
			foreach (var child in element.Elements ())
				group.AddView (Build (child, group));
			return view;
		}

		static string Value (XElement element, string attribute)
		{
			return (string) element.Attribute (android + attribute);
		}

		static Type ViewType (string name)
		{
			// Tags such as merge or include are looked up as classes here, so they throw
			// InflateException, unlike Android.
			if (name.Contains ('.'))
				return AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (name)).FirstOrDefault (t => t != null)
					?? throw new InflateException ("Binary XML file: Error inflating class " + name);
			return typeof (View).Assembly.GetType ("Android.Widget." + name) ?? typeof (View).Assembly.GetType ("Android.Views." + name)
				?? throw new InflateException ("Binary XML file: Error inflating class " + name);
		}

		static int Size (string value)
		{
			switch (value) {
			case "match_parent":
			case "fill_parent":
				return ViewGroup.LayoutParams.MatchParent;
			// Android throws when layout_width or layout_height is missing. This stub treats a
			// missing size as wrap_content.
			case null:
			case "wrap_content":
				return ViewGroup.LayoutParams.WrapContent;
			default:
				return Dimension (value);
			}
		}

		// "12dp", "12sp", "12px" in pixels.
		static int Dimension (string value)
		{
			if (string.IsNullOrEmpty (value))
				return 0;
			// Only px, sp and dp or dip are read. Android also takes pt, in and mm, but a value
			// like 12pt keeps its t after TrimEnd and fails float.Parse.
			var unit = value.EndsWith ("px", StringComparison.Ordinal) ? ComplexUnitType.Px : value.EndsWith ("sp", StringComparison.Ordinal) ? ComplexUnitType.Sp : ComplexUnitType.Dip;
			var number = float.Parse (value.TrimEnd ('d', 'i', 'p', 's', 'x'), CultureInfo.InvariantCulture);
			return (int) Math.Round (TypedValue.ApplyDimension (unit, number, DisplayMetrics.Device));
		}
	}

	[Register ("android/view/InflateException", DoNotGenerateAcw = true)]
	public class InflateException : Java.Lang.RuntimeException
	{
		public InflateException (string detailMessage) : base (detailMessage)
		{
		}
	}
}
