// Stands in for Mono.Android's Android.Runtime.JavaArray<T>, JavaList, JavaList<T> and JavaDictionary:
// the wrappers between Java arrays/collections and .NET lists/dictionaries. There is no JVM, so a
// Java handle wraps as null and a managed collection hands on an empty handle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
	public sealed class JavaArray<T>
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
		public static IntPtr ToLocalJniHandle (IList<T> value) { return IntPtr.Zero; }
	}

	public class JavaList
	{
		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
		public static IntPtr ToLocalJniHandle (IList items) { return IntPtr.Zero; }
	}

	public class JavaList<T>
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
		public static IntPtr ToLocalJniHandle (IList<T> items) { return IntPtr.Zero; }
	}

	public class JavaDictionary
	{
		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
		public static IntPtr ToLocalJniHandle (IDictionary dictionary) { return IntPtr.Zero; }
	}
}
