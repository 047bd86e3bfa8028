// Stands in for Mono.Android's Android.Runtime.JNINativeWrapper: wraps the n_* callbacks that Java calls.
using System;

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		// No JVM calls back here, so the callback is returned as it is.
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}
}
