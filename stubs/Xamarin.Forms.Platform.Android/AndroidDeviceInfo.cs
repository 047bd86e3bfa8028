// Stands in for Xamarin.Forms' Android platform's AndroidDeviceInfo: the phone's screen, in pixels
// and in device-independent units, from the context's display metrics.
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	sealed class AndroidDeviceInfo : DeviceInfo
	{
		readonly global::Android.Util.DisplayMetrics metrics;

		public AndroidDeviceInfo (Context context)
		{
			metrics = context.Resources.DisplayMetrics;
			CurrentOrientation = metrics.HeightPixels >= metrics.WidthPixels ? DeviceOrientation.Portrait : DeviceOrientation.Landscape;
		}

		public override Size PixelScreenSize {
			get { return new Size (metrics.WidthPixels, metrics.HeightPixels); }
		}

		public override Size ScaledScreenSize {
			get { return new Size (metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density); }
		}

		public override double ScalingFactor {
			get { return metrics.Density; }
		}
	}
}
