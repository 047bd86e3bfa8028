// Stands in for Mono.Android's Java.IO.File (java.io.File): a file path.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object
	{
		readonly string path;

		public File (string pathname)
		{
			path = pathname;
		}

		protected File (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public string AbsolutePath {
			// GetFullPath also drops . and .. segments; Java's getAbsolutePath keeps them.
			get { return path == null ? null : System.IO.Path.GetFullPath (path); }
		}
	}
}
