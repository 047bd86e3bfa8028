// Stands in for Mono.Android's Android.Widget.ImageView (android.widget.ImageView): shows a drawable,
// scaled by its scale type. Nothing draws here; the view keeps both.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public class ImageView : View
	{
		ScaleType scaleType = ScaleType.FitCenter;

		public ImageView (Context context) : base (context)
		{
		}

		public Drawable Drawable { get; private set; }

		public virtual void SetImageDrawable (Drawable drawable)
		{
			Drawable = drawable;
		}

		public void SetImageBitmap (Android.Graphics.Bitmap bm)
		{
			SetImageDrawable (bm == null ? null : new BitmapDrawable (bm));
		}

		// Id 0 clears the image; as on Android, one that the app's resources lack shows nothing
		// (Android logs it).
		public void SetImageResource (int resId)
		{
			Drawable drawable = null;
			try {
				drawable = resId == 0 ? null : Resources.GetDrawable (resId);
			} catch (Android.Content.Res.Resources.NotFoundException) {
				System.Diagnostics.Trace.WriteLine ("ImageView: Unable to find resource: " + resId);
			}
			SetImageDrawable (drawable);
		}

		// The image of a file (its path, or a file:// URI).
		public void SetImageURI (Android.Net.Uri uri)
		{
			var path = uri?.ToString ();
			if (path != null && path.StartsWith ("file://", System.StringComparison.Ordinal))
				path = new System.Uri (path).LocalPath;
			SetImageBitmap (path == null ? null : Android.Graphics.BitmapFactory.DecodeFile (path));
		}

		public bool AdjustViewBounds { get; private set; }

		public void SetAdjustViewBounds (bool adjustViewBounds)
		{
			AdjustViewBounds = adjustViewBounds;
		}

		public Android.Graphics.Matrix ImageMatrix { get; set; } = new Android.Graphics.Matrix ();

		public void SetScaleType (ScaleType scaleType)
		{
			this.scaleType = scaleType;
		}

		public ScaleType GetScaleType ()
		{
			return scaleType;
		}

		public enum ScaleType
		{
			Matrix,
			FitXy,
			FitStart,
			FitCenter,
			FitEnd,
			Center,
			CenterCrop,
			CenterInside,
		}
	}

	[Register ("android/widget/ImageButton", DoNotGenerateAcw = true)]
	public class ImageButton : ImageView
	{
		public ImageButton (Context context) : base (context)
		{
			Clickable = true;
			Focusable = true;
		}
	}
}
