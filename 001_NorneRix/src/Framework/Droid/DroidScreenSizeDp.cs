/*
 * Converts the display's pixel size to density-independent units by dividing by the density; for
 * example, 1080 px at density 3 gives 360 dp wide.
 */
using Xamarin.Forms;
using Android.Util;

[assembly: Xamarin.Forms.Dependency(typeof(NorneRix.Framework.Droid.DroidScreenSizeDp))]
namespace NorneRix.Framework.Droid
{
    public class DroidScreenSizeDp : IScreenSizeDp
    {
        public Xamarin.Forms.Size GetNativeScreenSizeInDp ()
        {
            var metrics = App.Droid.MainActivity.Activity.BaseContext.Resources.DisplayMetrics;
            Xamarin.Forms.Size screenSize = new Xamarin.Forms.Size();
            screenSize.Width = metrics.WidthPixels / metrics.Density;
            screenSize.Height = metrics.HeightPixels / metrics.Density;
            return screenSize;
        }
    }
}
