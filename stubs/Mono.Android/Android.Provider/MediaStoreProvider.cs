// Stands in for the phone's media store (Android's system media provider, authority "media"), which
// every Android phone has: the stand-in phone is a fresh one with no photos or videos in it, so a
// query answers an empty cursor with the columns asked for. Whoever plays the phone may install
// another provider in its place (ActivityHost.InstallProvider).
using Android.Content;
using Android.Database;

namespace Android.Provider
{
	sealed class MediaStoreProvider : ContentProvider
	{
		public override ICursor Query (Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			return new MatrixCursor (projection ?? new[] { MediaStore.MediaColumns.Data });
		}
	}
}
