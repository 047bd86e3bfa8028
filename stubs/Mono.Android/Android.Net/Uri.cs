// Stands in for Mono.Android's Android.Net.Uri (android.net.Uri): a URI reference, parsed from text
// or made from a file (file:///path), that gives its text back.
using System;
using Android.Runtime;

namespace Android.Net
{
	[Register ("android/net/Uri", DoNotGenerateAcw = true)]
	public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
	{
		protected Uri ()
		{
		}

		protected Uri (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public static Uri Parse (string uriString)
		{
			return new StringUri (uriString);
		}

		public static Uri FromFile (Java.IO.File file)
		{
			return new StringUri (new System.Uri (file.AbsolutePath).AbsoluteUri);
		}

		sealed class StringUri : Uri
		{
			readonly string uriString;

			public StringUri (string uriString)
			{
				this.uriString = uriString;
			}

			public override string ToString ()
			{
				return uriString;
			}
		}
	}
}
