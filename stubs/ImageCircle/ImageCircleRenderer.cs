// Stands in for ImageCircle.Forms.Plugin.Droid.ImageCircleRenderer (the plugin's Android side): the
// renderer of a CircleImage, an image renderer (the circle and its border are drawing, which
// nothing does here). Init is the call that keeps the plugin in the app.
using ImageCircle.Forms.Plugin.Abstractions;
using ImageCircle.Forms.Plugin.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer (typeof (CircleImage), typeof (ImageCircleRenderer))]

namespace ImageCircle.Forms.Plugin.Droid
{
	public class ImageCircleRenderer : ImageRenderer
	{
		public static void Init ()
		{
		}
	}
}
