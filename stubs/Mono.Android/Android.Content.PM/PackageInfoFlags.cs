// Stands in for Mono.Android's Android.Content.PM.PackageInfoFlags (the callers pass none).
using System;

namespace Android.Content.PM
{
	[Flags]
	public enum PackageInfoFlags
	{
	}
}
