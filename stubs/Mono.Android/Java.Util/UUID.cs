// Stands in for Mono.Android's Java.Util.UUID (java.util.UUID), named in binding signatures.
using System;
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/UUID", DoNotGenerateAcw = true)]
	public sealed class UUID : Java.Lang.Object
	{
		internal UUID (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
