// Stands in for Mono.Android's Java.Lang.Throwable, the managed peer of java.lang.Throwable: a .NET
// exception that also carries a (here always empty) Java peer handle.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public partial class Throwable : System.Exception, IJavaObject, IDisposable
	{
		IntPtr handle;

		public Throwable ()
		{
		}

		public Throwable (string message) : base (message)
		{
		}

		public Throwable (IntPtr handle, JniHandleOwnership transfer)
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
			get { return typeof (Throwable); }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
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
	}
}
