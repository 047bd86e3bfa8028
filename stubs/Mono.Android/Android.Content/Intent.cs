// Stands in for Mono.Android's Android.Content.Intent (android.content.Intent): a request to start
// an activity (named by its class, or by action, categories and data for the system to find) or
// a broadcast, with flags and extras.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
		public const string CategoryHome = "android.intent.category.HOME";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraTitle = "android.intent.extra.TITLE";

		Bundle extras;
		readonly List<string> categories = new List<string> ();

		public Intent ()
		{
		}

		public Intent (string action)
		{
			Action = action;
		}

		public Intent (string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		// An explicit intent: the activity (or receiver, service) of that class in this app.
		public Intent (Context packageContext, System.Type type)
		{
			// packageContext is ignored and Component holds the managed type itself. Mono.Android
			// builds a ComponentName from the context's package and the type's Java class.
			Component = type;
		}

		public Intent (Intent o)
		{
			Action = o.Action;
			Data = o.Data;
			Type = o.Type;
			Flags = o.Flags;
			Component = o.Component;
			categories.AddRange (o.categories);
			if (o.extras != null)
				extras = new Bundle (o.extras);
		}

		// The class the intent names (the stand-in's ComponentName).
		public System.Type Component { get; set; }

		public virtual string Action { get; set; }

		public Android.Net.Uri Data { get; set; }

		// The MIME type.
		public string Type { get; set; }

		public ActivityFlags Flags { get; set; }

		public ICollection<string> Categories {
			get { return categories.Count == 0 ? null : categories.AsReadOnly (); }
		}

		public bool HasCategory (string category)
		{
			return categories.Contains (category);
		}

		public Intent SetAction (string action)
		{
			Action = action;
			return this;
		}

		public Intent SetData (Android.Net.Uri data)
		{
			Data = data;
			return this;
		}

		public Intent SetType (string type)
		{
			Type = type;
			return this;
		}

		public Intent SetFlags (ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent AddCategory (string category)
		{
			if (!categories.Contains (category))
				categories.Add (category);
			return this;
		}

		// A copy of the extras; none when nothing was put.
		public Bundle Extras {
			get { return extras == null ? null : new Bundle (extras); }
		}

		Bundle Put {
			get { return extras ?? (extras = new Bundle ()); }
		}

		public Intent PutExtra (string name, string value) { Put.PutString (name, value); return this; }
		public Intent PutExtra (string name, string[] value) { Put.PutStringArray (name, value); return this; }
		public Intent PutExtra (string name, int value) { Put.PutInt (name, value); return this; }
		public Intent PutExtra (string name, long value) { Put.PutLong (name, value); return this; }
		public Intent PutExtra (string name, bool value) { Put.PutBoolean (name, value); return this; }
		public Intent PutExtra (string name, IParcelable value) { Put.PutParcelable (name, value); return this; }

		public Intent PutExtras (Bundle extras)
		{
			Put.PutAll (extras);
			return this;
		}

		public string GetStringExtra (string name) { return extras?.GetString (name); }
		public string[] GetStringArrayExtra (string name) { return extras?.GetStringArray (name); }
		public IParcelable GetParcelableExtra (string name) { return extras?.GetParcelable (name); }

		// The system's "choose an app" request for the target intent, under that title.
		public static Intent CreateChooser (Intent target, string title)
		{
			return new Intent (ActionChooser).PutExtra (ExtraIntent, target).PutExtra (ExtraTitle, title);
		}

		public override string ToString ()
		{
			// cmp= shows the type's full name here, where Android shows package/class.
			return "Intent { " + (Action != null ? "act=" + Action + " " : "") + (categories.Count > 0 ? "cat=[" + string.Join (",", categories) + "] " : "")
				+ (Data != null ? "dat=" + Data + " " : "") + (Type != null ? "typ=" + Type + " " : "") + (Component != null ? "cmp=" + Component.FullName + " " : "")
				+ (extras != null ? "(has extras) " : "") + "}";
		}
	}
}
