// Stands in for Mono.Android's Java.Lang.Long (java.lang.Long), named in binding signatures.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public sealed class Long : Object
	{
		internal Long (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
