// Stands in for Mono.Android's Android.Content.PM.PackageManager and PackageInfo: what the phone
// knows of the installed packages, looked up by package name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content.PM
{
	[Register ("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
	public class PackageManager : Java.Lang.Object
	{
		readonly Dictionary<string, PackageInfo> installed = new Dictionary<string, PackageInfo> ();

		public PackageManager (params PackageInfo[] installedPackages)
		{
			foreach (var package in installedPackages)
				installed [package.PackageName] = package;
		}

		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			PackageInfo info;
			if (packageName == null || !installed.TryGetValue (packageName, out info))
				throw new NameNotFoundException (packageName);
			return info;
		}

		[Register ("android/content/pm/PackageManager$NameNotFoundException", DoNotGenerateAcw = true)]
		public class NameNotFoundException : Android.Util.AndroidException
		{
			public NameNotFoundException (string name) : base (name)
			{
			}
		}
	}

	[Register ("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public string VersionName { get; set; }
	}

	[Flags]
	public enum PackageInfoFlags
	{
		None = 0,
	}
}
