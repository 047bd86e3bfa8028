// Stands in for Mono.Android's Java.Lang.Object, the managed peer of a java.lang.Object.
// There is no JVM here: the peer handle is whatever a JNI call handed back (always empty), and a
// handle wraps as no object. Managed subclasses keep their own state in .NET.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IDisposable
	{
		IntPtr handle;

		public Object ()
		{
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle {
			get { return handle; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return IntPtr.Zero; }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Object); }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer)
			where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		// No Java object ever reaches managed code here, so a handle has no managed peer.
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer)
			where T : class, IJavaObject
		{
			return null;
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			handle = IntPtr.Zero;
		}

		// The boxing conversions that Mono.Android offers for passing primitives as java.lang.Object.
		public static implicit operator Object (float value)
		{
			return new Float (value);
		}

		public static implicit operator Object (int value)
		{
			return new Integer (value);
		}

		public static explicit operator int (Object value)
		{
			return ((Integer) value).IntValue ();
		}
	}
}
