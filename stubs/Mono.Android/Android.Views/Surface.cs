// Stands in for Mono.Android's Android.Views.Surface (android.view.Surface), named in binding signatures.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/Surface", DoNotGenerateAcw = true)]
	public class Surface : Java.Lang.Object
	{
		protected Surface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
