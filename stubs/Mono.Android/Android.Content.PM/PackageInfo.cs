// Stands in for Mono.Android's Android.Content.PM.PackageInfo (android.content.pm.PackageInfo).
using Android.Runtime;

namespace Android.Content.PM
{
	[Register ("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
	public class PackageInfo : Java.Lang.Object
	{
		/// <summary>
		/// These are plain managed properties here; Mono.Android reads and writes them as fields of
		/// the Java object.
		/// </summary>
		public string PackageName { get; set; }
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
	}
}
