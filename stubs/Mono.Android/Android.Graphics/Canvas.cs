// Stands in for Mono.Android's Android.Graphics.Canvas (android.graphics.Canvas), named in binding signatures.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
	public class Canvas : Java.Lang.Object
	{
		protected Canvas (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
