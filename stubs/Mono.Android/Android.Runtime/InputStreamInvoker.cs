// Stands in for Mono.Android's Android.Runtime.InputStreamInvoker and InputStreamAdapter, which turn a
// Java InputStream into a System.IO.Stream and back. There is no JVM: a handle gives null, a stream an empty handle.
using System;
using System.IO;

namespace Android.Runtime
{
	public class InputStreamInvoker
	{
		public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
	}

	public class InputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (Stream value) { return IntPtr.Zero; }
	}
}
