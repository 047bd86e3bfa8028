// Stands in for Mono.Android's Android.Content.ContentProvider (android.content.ContentProvider):
// what answers the content queries for its authority (the phone's media store, contacts, ...),
// installed on the host with ActivityHost.InstallProvider.
using System;
using Android.Database;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ContentProvider", DoNotGenerateAcw = true)]
	public abstract class ContentProvider : Java.Lang.Object
	{
		protected ContentProvider ()
		{
		}

		protected ContentProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public abstract ICursor Query (Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder);
	}
}
