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
}
