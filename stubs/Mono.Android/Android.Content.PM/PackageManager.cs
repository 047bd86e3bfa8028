// Stands in for Mono.Android's Android.Content.PM.PackageManager (android.content.pm.PackageManager).
// The installed packages are the assemblies loaded in this process: a package name is an assembly name,
// and its version is that assembly's version.
using System;
using System.Linq;
using Android.Runtime;

namespace Android.Content.PM
{
	[Register ("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
	public class PackageManager : Java.Lang.Object
	{
		[Register ("android/content/pm/PackageManager$NameNotFoundException", DoNotGenerateAcw = true)]
		public class NameNotFoundException : Java.Lang.Exception
		{
		}

		/// <summary>
		/// Version 2.3.0.41 gives VersionName "2.3.0" and VersionCode 41.
		/// </summary>
		public virtual PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			var assembly = AppDomain.CurrentDomain.GetAssemblies ().FirstOrDefault (a => a.GetName ().Name == packageName);
			if (assembly == null)
				throw new NameNotFoundException ();
			var version = assembly.GetName ().Version;
			return new PackageInfo {
				PackageName = packageName,
				VersionName = string.Format ("{0}.{1}.{2}", version.Major, version.Minor, Math.Max (version.Build, 0)),
				VersionCode = Math.Max (version.Revision, 0),
			};
		}
	}
}
