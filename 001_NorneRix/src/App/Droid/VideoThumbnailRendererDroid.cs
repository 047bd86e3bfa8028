/*
 * Replaces the image of each VideoThumbnailRenderer element with the last row of the external
 * video-thumbnail media store. When that store has no rows, it shows a blank drawable instead.
 */
using System;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using NorneRix.App;
using NorneRix.App.Droid;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Content;
using Android.Provider;
using Android.App;
using Android.Database;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.App.VideoThumbnailRenderer), typeof(NorneRix.App.Droid.VideoThumbnailRendererDroid))]
namespace NorneRix.App.Droid
{
  public class VideoThumbnailRendererDroid : ImageRenderer
  {
    Android.Net.Uri sourceUri = global::Android.Provider.MediaStore.Video.Thumbnails.ExternalContentUri;

    public VideoThumbnailRendererDroid() 
    {
    }

    protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
    {
      base.OnElementChanged(e);
      // Leaves the image unchanged when an element is being replaced or when there is no element.
      if (e.OldElement != null || this.Element == null) 
      {
        return;
      }
      if (this.Control != null)
      {
        string[] proj = { MediaStore.MediaColumns.Data };

        ICursor cursor;
        // Only the file-path column is requested, so column 0 is read as a path. ManagedQuery ties
        // the cursor's lifetime to the activity.
        cursor = ((Activity)Forms.Context).ManagedQuery(sourceUri, proj, null, null, null);
        cursor.MoveToLast();

        // An empty store falls back to the bundled video_blank drawable.
        if (cursor.Count > 0) {
          string path = cursor.GetString(0);
          var filepath = path;
          Android.Net.Uri uri = Android.Net.Uri.Parse(filepath);
          this.Control.SetImageURI(uri);
        } else {
          this.Control.SetBackgroundResource(NorneRix.App.Droid.Resource.Drawable.video_blank);
        }
      }
    }
  }
}
