using System.IO;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// Finds the app's drawable resources by image name: "Icons_Record.png" is the drawable
	/// icons_record.
	/// </summary>
	public static class ResourceManager
	{
		/// <summary>
		/// Null when the app has no such drawable.
		/// </summary>
		public static Drawable GetDrawable(Resources resources, string name)
		{
			var id = resources.GetIdentifier(Path.GetFileNameWithoutExtension(name).ToLowerInvariant(), "drawable", Forms.Context.PackageName);
			if (id == 0)
				return null;
			try
			{
				return resources.GetDrawable(id);
			}
			catch (Resources.NotFoundException)
			{
				return null;
			}
		}
	}
}
