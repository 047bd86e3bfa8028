/*
 * Renders FormsImageView through a DroidImageView that can show a placeholder, load an image from
 * Url and draw it plain, as a rounded rectangle or as a circle. On a new element it makes sure the
 * element has bounds, then applies the shape, the default image, the Url and the background
 * colour. After that, only DefaultImage and Url property changes reach the native view. The
 * default image is itself a Forms element, drawn by a stock ImageRenderer that is created once and
 * reused for each new default image.
 */
using System.Linq;

using Android.Views;
using Android.Widget;

using NorneRix.Framework;
using NorneRix.Framework.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Frame = Xamarin.Forms.Platform.Android.ImageRenderer;
using ImageView = Android.Widget.ImageView;
using RelativeLayout = Android.Widget.RelativeLayout;
using Forms = Xamarin.Forms.Forms;

[assembly: ExportRenderer(typeof(FormsImageView), typeof(DroidImageViewRenderer))]
namespace NorneRix.Framework.Droid
{
    public class DroidImageViewRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<FormsImageView, DroidImageView>
    {
		protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<FormsImageView> e)
        {
            base.OnElementChanged(e);

            DroidImageView imageView = Control;
            if (imageView == null)
            {
                // The native view is created once with the app's main activity and kept when the
                // renderer receives a new element.
                imageView = new DroidImageView(NorneRix.App.Droid.MainActivity.Activity);
                SetNativeControl(imageView);
            }
			
			if (e.OldElement != null)
			{
			}

			if (e.NewElement != null)
			{
				FormsImageView formsImageView = e.NewElement;

                //Layout makes the Bounds happen
                if (formsImageView.Bounds.Width == -1 || formsImageView.Bounds.Height == -1)
                {
                    formsImageView.Layout(new Rectangle(formsImageView.X, formsImageView.Y, formsImageView.WidthRequest, formsImageView.HeightRequest));
                    formsImageView.ForceLayout();
                }

				UpdateImageType();
				
				// Check to see if there was no previous element.
				if (e.OldElement == null)
				{
					UpdateDefaultImage();
				}
				else
				{
					// Check to see if the default image has changed.
					if (e.OldElement.DefaultImage != e.NewElement.DefaultImage)
					{
						UpdateDefaultImage();
					}
				}

				UpdateUrl();
				UpdateBackgroundColor();
			}
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

			// Each branch returns early; changes to other properties, ImageShape included, are not
			// reapplied after attachment.
			if (e.PropertyName == FormsImageView.DefaultImageProperty.PropertyName)
			{
				UpdateDefaultImage();
				return;
			}
			else if (e.PropertyName == FormsImageView.UrlProperty.PropertyName)
			{
				UpdateUrl();
				return;
			}
        }
		
		private void UpdateDefaultImage()
		{
			// A null DefaultImage leaves any placeholder renderer already on the control in place.
			if (Element.DefaultImage != null)
			{
                // Layout the Default Image based on the bounds to which the image view is allowed to consume
                // (This applies to images that are loaded from Urls)
                Element.DefaultImage.Layout(Element.Bounds);

                // Get the Default Image renderer
				var defaultImageRenderer = Control.DefaultImage as Frame;

				// Check to see if the renderer has already been created.
				if (defaultImageRenderer == null)
				{
					// Create the renderer.
					defaultImageRenderer = new Frame();					
					defaultImageRenderer.SetElement(Element.DefaultImage);
                    Control.DefaultImage = defaultImageRenderer;
				}
				else
				{
					// Set the element.
					defaultImageRenderer.SetElement(Element.DefaultImage);
				}
			}
		}

		void UpdateUrl()
		{
            // Assigns only when the value differs, so setting the same Url again leaves the
            // control's Url untouched.
            if (Control.Url != Element.Url)
            {
                Control.Url = Element.Url;
            }
		}

		void UpdateImageType()
		{
			switch (Element.ImageShape)
			{
				case FormsImageView.ImageShapeType.None:
					Control.BitmapDrawable = DroidImageView.BitmapDrawableType.None;
					break;
				case FormsImageView.ImageShapeType.RoundedRect:
					Control.BitmapDrawable = DroidImageView.BitmapDrawableType.RoundedRect;
					// The radius is in Forms units and is converted to pixels; 6 at density 2
					// gives 12. The other shapes leave RoundedRectRadius as it was.
					Control.RoundedRectRadius = Xamarin.Forms.Forms.Context.ToPixels(Element.RoundedRectRadius);
					break;
				case FormsImageView.ImageShapeType.Circle:
					Control.BitmapDrawable = DroidImageView.BitmapDrawableType.Circle;
					break;
			}
		}
    }
}
