// Stands in for Mono.Android's Android.Content.ContentResolver (android.content.ContentResolver):
// hands a content:// query to the provider installed for the URI's authority; with none
// installed, the query gives null, as on Android.
using System;
using System.Collections.Generic;
using Android.Database;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public sealed class ContentResolver : Java.Lang.Object
	{
		readonly Dictionary<string, ContentProvider> providers;

		internal ContentResolver (Dictionary<string, ContentProvider> providers)
		{
			this.providers = providers;
		}

		public ICursor Query (Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			Uri parsed;
			ContentProvider provider;
			if (uri == null || !Uri.TryCreate (uri.ToString (), UriKind.Absolute, out parsed))
				return null;
			lock (providers)
				providers.TryGetValue (parsed.Authority, out provider);
			return provider?.Query (uri, projection, selection, selectionArgs, sortOrder);
		}
	}
}
