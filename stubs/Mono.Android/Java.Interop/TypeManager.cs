// Stands in for Mono.Android's Java.Interop.TypeManager: the table from Java class names to the
// managed binding types, which each binding's __TypeRegistrations feeds.
using System;

namespace Java.Interop
{
	public static class TypeManager
	{
		// The runtime asks these lookups only when the JVM hands over an object; there is no JVM here.
		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
		}

		// mappings holds "jniName:managedName" entries in ordinal order of jniName.
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			int lo = 0, hi = mappings.Length - 1;
			while (lo <= hi) {
				int mid = lo + (hi - lo) / 2;
				int colon = mappings [mid].IndexOf (':');
				int c = string.CompareOrdinal (mappings [mid].Substring (0, colon), javaType);
				if (c == 0)
					return mappings [mid].Substring (colon + 1);
				if (c < 0)
					lo = mid + 1;
				else
					hi = mid - 1;
			}
			return null;
		}
	}
}
