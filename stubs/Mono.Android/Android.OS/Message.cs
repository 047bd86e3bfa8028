// Stands in for Mono.Android's Android.OS.Message (android.os.Message), named in binding signatures.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Message", DoNotGenerateAcw = true)]
	public sealed class Message : Java.Lang.Object
	{
		internal Message (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
