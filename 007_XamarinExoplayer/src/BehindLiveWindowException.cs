/*
 * Exposes a Java exception class to managed code as a sealed subclass of Java.IO.IOException, so
 * it can be caught like other Java I/O exceptions. An instance either wraps an existing Java
 * object through the handle constructor or creates a new Java instance through the parameterless
 * constructor. Both paths rely on class_ref, which looks up the Java class and caches it.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='BehindLiveWindowException']"
	[Register ("com/google/android/exoplayer/BehindLiveWindowException", DoNotGenerateAcw=true)]
	public sealed class BehindLiveWindowException : global::Java.IO.IOException {
		internal static IntPtr java_class_handle;

		internal BehindLiveWindowException (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='BehindLiveWindowException']/constructor[@name='BehindLiveWindowException' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BehindLiveWindowException ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the runtime has already bound a Java object to this peer, so
			// no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (BehindLiveWindowException)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/BehindLiveWindowException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BehindLiveWindowException); }
		}

	}
}
