using Android.Content.Res;
using Android.Graphics;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Android
{
    /// <summary>
    /// Finds the app's drawable resources by file name: "Icons_Record.png" is the drawable
    /// icons_record.
    /// </summary>
    public static class ResourceManager
    {
        public static Bitmap GetBitmap(Resources resources, string name)
        {
            var resourceName = System.IO.Path.GetFileNameWithoutExtension(name).ToLowerInvariant();
            var id = resources.GetIdentifier(resourceName, "drawable", Forms.Context.PackageName);
            return BitmapFactory.DecodeResource(resources, id);
        }
    }
}
