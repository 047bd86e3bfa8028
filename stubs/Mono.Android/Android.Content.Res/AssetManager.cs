// Stands in for Mono.Android's Android.Content.Res.AssetManager (android.content.res.AssetManager):
// the files packaged with the app as assets. Here they are the files under the asset root (Root:
// by default the "Assets" folder beside the program), opened by their path below it.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
	public sealed class AssetManager : Java.Lang.Object
	{
		public static string Root { get; set; } = Path.Combine (AppContext.BaseDirectory, "Assets");

		internal AssetManager ()
		{
		}

		public Stream Open (string fileName)
		{
			var path = Path.Combine (Root, fileName);
			if (!File.Exists (path))
				throw new Java.IO.IOException (fileName);
			return File.OpenRead (path);
		}
	}
}
