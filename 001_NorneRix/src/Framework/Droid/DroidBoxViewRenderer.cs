/*
 * Draws a border over a Forms box view's normal rendering, using the element's border color and
 * width. A change to either property invalidates the view, so OnDraw repaints with the new border.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Android.Graphics;
using Rect = Android.Graphics.Rect;
using Color = Android.Graphics.Color;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsBoxView), typeof(NorneRix.Framework.Droid.DroidBoxViewRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidBoxViewRenderer : BoxRenderer
	{
		public DroidBoxViewRenderer ()
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<BoxView> e)
		{
			base.OnElementChanged (e);
		}

		protected override void OnElementPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == FormsBoxView.BorderColorProperty.PropertyName || e.PropertyName == FormsBoxView.BorderWidthProperty.PropertyName) {
				Invalidate ();
			}
		}

		protected override void OnDraw (Canvas canvas)
		{
			// Base drawing runs first, so the border is painted over the box fill.
			base.OnDraw (canvas);

			var element = Element as FormsBoxView;

			// Skips drawing when the border is transparent, has no width, or there is no width yet.
			if (element.BorderColor == Xamarin.Forms.Color.Transparent || element.BorderWidth == 0 || element.Width == 0) {
				return;
			}

			var paint = new Paint ();
			paint.Color = element.BorderColor.ToAndroid ();
			var borderWidth = (int)Context.ToPixels (element.BorderWidth);
			// The border is four filled bands along the top, bottom, left and right edges, each
			// borderWidth pixels thick; e.g. a 2-unit border at density 2 gives 4-pixel bands, and
			// the corners are painted twice.
			canvas.DrawRect (new Rect (0, 0, Width, borderWidth), paint);
			canvas.DrawRect (new Rect (0, Height - borderWidth, Width, Height), paint);
			canvas.DrawRect (new Rect (0, 0, borderWidth, Height), paint);
			canvas.DrawRect (new Rect (Width - borderWidth, 0, Width, Height), paint);
		}
	}
}
