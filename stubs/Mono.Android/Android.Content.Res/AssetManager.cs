// Stands in for Mono.Android's Android.Content.Res.AssetManager (android.content.res.AssetManager):
// the files packaged with the app as assets.
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
	public sealed class AssetManager : Java.Lang.Object
	{
		internal AssetManager ()
		{
		}
	}
}
