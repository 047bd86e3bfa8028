// Stands in for Mono.Android's Android.Util.DisplayMetrics (android.util.DisplayMetrics): the size
// and density of the display. The stand-in phone has a 1080x1920 xxhdpi (density 3) screen.
using Android.Runtime;

namespace Android.Util
{
	[Register ("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
	public class DisplayMetrics : Java.Lang.Object
	{
		internal static readonly DisplayMetrics Device = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3f };

		public DisplayMetrics ()
		{
		}

		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		public float Density { get; set; }
	}
}
