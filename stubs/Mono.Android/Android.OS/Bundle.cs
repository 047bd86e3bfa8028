// Stands in for Mono.Android's Android.OS.Bundle (android.os.Bundle): a map of keys to values
// (strings, string arrays, numbers, flags, parcelables), as intents carry their extras in.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : Java.Lang.Object, IParcelable
	{
		readonly Dictionary<string, object> values;

		public Bundle ()
		{
			values = new Dictionary<string, object> ();
		}

		public Bundle (Bundle b)
		{
			values = new Dictionary<string, object> (b.values);
		}

		public ICollection<string> KeySet ()
		{
			return new List<string> (values.Keys);
		}

		public void PutAll (Bundle bundle)
		{
			foreach (var pair in bundle.values)
				values [pair.Key] = pair.Value;
		}

		// The value as a Java object: a string comes back as a java.lang.String.
		public Java.Lang.Object Get (string key)
		{
			object value;
			values.TryGetValue (key, out value);
			var s = value as string;
			return s != null ? new Java.Lang.String (s) : value as Java.Lang.Object;
		}

		T Get<T> (string key, T defaultValue)
		{
			object value;
			return values.TryGetValue (key, out value) && value is T ? (T) value : defaultValue;
		}

		public void PutString (string key, string value) { values [key] = value; }
		public void PutStringArray (string key, string[] value) { values [key] = value; }
		public void PutInt (string key, int value) { values [key] = value; }
		public void PutLong (string key, long value) { values [key] = value; }
		public void PutBoolean (string key, bool value) { values [key] = value; }
		public void PutParcelable (string key, IParcelable value) { values [key] = value; }

		public string GetString (string key) { return Get<string> (key, null); }
		public string[] GetStringArray (string key) { return Get<string[]> (key, null); }
		public IParcelable GetParcelable (string key) { return Get<IParcelable> (key, null); }
	}
}
