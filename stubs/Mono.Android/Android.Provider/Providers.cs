// Stands in for Mono.Android's Android.Provider.ContactsContract and MediaStore (android.provider): the
// URIs and column names of the phone's contacts and media providers, with Android's values, and the
// phone's secure settings (its Android id: the same on each run, made from the host's name).
using System;
using System.Security.Cryptography;
using System.Text;
using Android.Runtime;

namespace Android.Provider
{
	[Register ("android/provider/ContactsContract", DoNotGenerateAcw = true)]
	public sealed class ContactsContract : Java.Lang.Object
	{
		public const string Authority = "com.android.contacts";

		[Register ("android/provider/ContactsContract$Contacts", DoNotGenerateAcw = true)]
		public sealed class Contacts : Java.Lang.Object
		{
			public static Android.Net.Uri ContentUri {
				get { return Android.Net.Uri.Parse ("content://com.android.contacts/contacts"); }
			}
		}

		// The data rows of contacts: names, phones, e-mails (by mime type, in data1.. columns).
		[Register ("android/provider/ContactsContract$Data", DoNotGenerateAcw = true)]
		public sealed class Data : Java.Lang.Object
		{
			public static Android.Net.Uri ContentUri {
				get { return Android.Net.Uri.Parse ("content://com.android.contacts/data"); }
			}
		}

		[Register ("android/provider/ContactsContract$RawContacts", DoNotGenerateAcw = true)]
		public sealed class RawContacts : Java.Lang.Object
		{
			public static Android.Net.Uri ContentUri {
				get { return Android.Net.Uri.Parse ("content://com.android.contacts/raw_contacts"); }
			}
		}
	}

	[Register ("android/provider/MediaStore", DoNotGenerateAcw = true)]
	public sealed class MediaStore : Java.Lang.Object
	{
		public const string Authority = "media";

		public static class MediaColumns
		{
			public const string Data = "_data";
		}

		public sealed class Images : Java.Lang.Object
		{
			public sealed class Media : Java.Lang.Object
			{
				public static class InterfaceConsts
				{
					public const string Data = "_data";
				}
			}
		}

		public sealed class Video : Java.Lang.Object
		{
			public sealed class Thumbnails : Java.Lang.Object
			{
				public static Android.Net.Uri ExternalContentUri {
					get { return Android.Net.Uri.Parse ("content://media/external/video/thumbnails"); }
				}
			}
		}
	}

	[Register ("android/provider/Settings", DoNotGenerateAcw = true)]
	public sealed class Settings : Java.Lang.Object
	{
		[Register ("android/provider/Settings$Secure", DoNotGenerateAcw = true)]
		public sealed class Secure : Java.Lang.Object
		{
			public const string AndroidId = "android_id";

			public static string GetString (Android.Content.ContentResolver resolver, string name)
			{
				if (name != AndroidId)
					return null;
				using (var sha = SHA256.Create ())
					return BitConverter.ToString (sha.ComputeHash (Encoding.UTF8.GetBytes (Environment.MachineName)), 0, 8).Replace ("-", "").ToLowerInvariant ();
			}
		}
	}
}
