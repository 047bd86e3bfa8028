/*
 * Shows a TiledImage as an ImageView whose drawable is a bitmap, looked up by the element's
 * ImageSource name through ResourceManager and repeated in both directions. The control is built
 * once on first attach, and the image is rebuilt then and whenever ImageSource changes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using NORDEMEX.SDK.Mobile.Shared;
using System.ComponentModel;
using Android.Graphics.Drawables;
using Android.Graphics;

[assembly: ExportRenderer(typeof(TiledImage), typeof(NORDEMEX.SDK.Android.TiledImageRenderer))]

namespace NORDEMEX.SDK.Android
{
	public class TiledImageRenderer : ViewRenderer<TiledImage, ImageView>
	{
		public TiledImageRenderer(){}

		protected override void OnElementChanged(ElementChangedEventArgs<TiledImage> e)
		{
			base.OnElementChanged(e);

			if (e.OldElement != null || Element == null)
			{
				return;
			}

			SetNativeControl (new ImageView (Context));
			UpdateImageView ();

		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			if (e.PropertyName == TiledImage.ImageSourceProperty.PropertyName)
				UpdateImageView ();
		}

		void UpdateImageView()
		{
			var imageName = Element.ImageSource;

			// A null or blank name leaves the view's current drawable in place.
			if (!string.IsNullOrWhiteSpace (imageName))
			{
				var imageView = Control;
				BitmapDrawable drawable;        
				drawable = new BitmapDrawable (ResourceManager.GetBitmap (Context.Resources, imageName));
				// With FitXy the ImageView sizes the drawable to the whole view, and repeat tiling
				// fills that area with copies of the bitmap instead of stretching one copy.
				drawable.SetTileModeXY (Shader.TileMode.Repeat, Shader.TileMode.Repeat);
				imageView.SetImageDrawable (drawable);
				imageView.SetScaleType (ImageView.ScaleType.FitXy);
			}
		}



	}
}
