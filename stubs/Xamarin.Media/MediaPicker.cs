// Stands in for Xamarin.Mobile's Android media picker (Xamarin.Media.MediaPicker,
// StoreCameraMediaOptions, MediaFileExtensions): the intents that open the phone's camera and
// gallery (for the system: the app starts them for a result), and the picked file read back from
// the result. The camera saves its photo at the path the options give (under the pictures folder);
// the result intent names the file taken or picked in its "MediaFile" extra (a file URI or path).
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Provider;

namespace Xamarin.Media
{
	public class MediaPicker
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ExtraOutput = "output";
		public const string ExtraMediaFile = "MediaFile";

		readonly Context context;

		public MediaPicker (Context context)
		{
			this.context = context;
		}

		public Intent GetTakePhotoUI (StoreCameraMediaOptions options)
		{
			var folder = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.MyPictures), options.Directory ?? string.Empty);
			var name = string.IsNullOrEmpty (options.Name) ? "IMG_" + DateTime.Now.ToString ("yyyyMMdd_HHmmss") + ".jpg" : options.Name;
			return new Intent (ActionImageCapture).PutExtra (ExtraOutput, Android.Net.Uri.FromFile (new Java.IO.File (Path.Combine (folder, name))));
		}

		public Intent GetPickPhotoUI ()
		{
			return new Intent (ActionGetContent).SetType ("image/*");
		}

		public Intent GetPickVideoUI ()
		{
			return new Intent (ActionGetContent).SetType ("video/*");
		}
	}

	public class StoreCameraMediaOptions
	{
		public string Directory { get; set; }
		public string Name { get; set; }
	}

	public static class MediaFileExtensions
	{
		// The file the result names; a content URI is looked up in the media store.
		public static Task<MediaFile> GetMediaFileExtraAsync (this Intent self, Context context)
		{
			return Task.Run (() => {
				var uri = self.GetParcelableExtra (MediaPicker.ExtraMediaFile) as Android.Net.Uri;
				var path = uri?.ToString () ?? self.GetStringExtra (MediaPicker.ExtraMediaFile);
				if (path == null)
					throw new ArgumentException ("The result names no media file");
				if (path.StartsWith ("content://", StringComparison.Ordinal)) {
					using (var cursor = context.ContentResolver.Query (uri, new[] { MediaStore.MediaColumns.Data }, null, null, null)) {
						if (cursor == null || !cursor.MoveToFirst ())
							throw new FileNotFoundException (path);
						path = cursor.GetString (cursor.GetColumnIndexOrThrow (MediaStore.MediaColumns.Data));
					}
				} else if (path.StartsWith ("file://", StringComparison.Ordinal)) {
					path = new Uri (path).LocalPath;
				}
				return new MediaFile (path);
			});
		}
	}
}
