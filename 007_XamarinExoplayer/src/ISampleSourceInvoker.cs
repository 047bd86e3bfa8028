/*
 * Wraps a Java object that implements the SampleSource interface so managed code can call it as
 * ISampleSource, and lets Java call a managed implementation back. The constructor checks the
 * handle against the interface class and keeps a global reference to the object's runtime class.
 * Register looks its Java method up on that class on first use, calls it and wraps the returned
 * reader. n_Register goes the other way: it resolves the managed peer of a Java handle and returns
 * a local reference to that peer's reader.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SampleSource']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/SampleSource", DoNotGenerateAcw=true)]
	internal partial class ISampleSourceInvoker : global::Java.Lang.Object, global::Xamarin.Exoplayer.ISampleSource {

		/// <summary>
		/// Resolved once per type when the class initializes; Validate checks every handle passed
		/// to the constructor against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/SampleSource");

		IntPtr class_ref;

		public ISampleSourceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The object's runtime class is kept because Register asks it for the method ID; the
			// local reference is promoted to a global one so it outlives this call, then the local
			// one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public static new global::Xamarin.Exoplayer.ISampleSource GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSource> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.SampleSource"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroed so that a repeated Dispose does not delete the same global reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (ISampleSourceInvoker); }
		}

		static Delegate cb_register;
		static Delegate GetRegisterHandler ()
		{
			if (cb_register == null)
				cb_register = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Register);
			return cb_register;
		}

		static IntPtr n_Register (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.ISampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Register ());
		}

		IntPtr id_register;
		public unsafe global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader Register ()
		{
			if (id_register == IntPtr.Zero)
				id_register = JNIEnv.GetMethodID (class_ref, "register", "()Lcom/google/android/exoplayer/SampleSource$SampleSourceReader;");
			// TransferLocalRef hands the local reference returned by the call to the reader
			// wrapper, which then owns its release.
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_register), JniHandleOwnership.TransferLocalRef);
		}

	}
}
