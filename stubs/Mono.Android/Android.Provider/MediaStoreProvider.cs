// Stands in for the phone's media store (Android's system media provider, authority "media"), which
// every Android phone has: the stand-in phone is a fresh one, and holds the photos and videos that
// whoever plays the phone puts in it (Add: a file picked from the gallery), each under its content
// URI, with its file in the _data column. A query answers the rows of a table, or the one row that
// the URI names.
using System.Collections.Generic;
using Android.Content;
using Android.Database;

namespace Android.Provider
{
	public sealed class MediaStoreProvider : ContentProvider
	{
		readonly List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>> ();

		public Android.Net.Uri Add (string table, string path)
		{
			lock (files) {
				files.Add (new KeyValuePair<string, string> (table, path));
				return Android.Net.Uri.Parse ("content://media/external/" + table + "/" + files.Count);
			}
		}

		public override ICursor Query (Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			var asked = new System.Uri (uri.ToString ()).AbsolutePath.Trim ('/');
			var cursor = new MatrixCursor (new[] { MediaStore.MediaColumns.Data });
			lock (files)
				for (int i = 0; i < files.Count; i++)
					if (asked == "external/" + files [i].Key || asked == "external/" + files [i].Key + "/" + (i + 1))
						cursor.AddRow (new object[] { files [i].Value });
			return cursor;
		}
	}
}
