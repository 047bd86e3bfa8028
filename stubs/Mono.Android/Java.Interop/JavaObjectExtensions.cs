// Stands in for Mono.Android's Java.Interop.JavaObjectExtensions (JavaCast<T>).
using Android.Runtime;

namespace Java.Interop
{
	public static class JavaObjectExtensions
	{
		// Every object here is a managed peer, so the cast is the managed one.
		public static TResult JavaCast<TResult> (this IJavaObject instance)
			where TResult : class, IJavaObject
		{
			return instance as TResult;
		}
	}
}
