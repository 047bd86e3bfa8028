/*
 * Lets managed code drive a Java SampleSource.SampleSourceReader through the
 * ISampleSourceSampleSourceReader interface, and lets Java call back into a managed implementation
 * of it. Construction validates the handle against the reader class and keeps a global reference
 * to the object's runtime class. Each forward call looks up its Java method ID on that class on
 * first use and caches it per instance. Forward members pack their arguments as JValues in
 * signature order, invoke the method on Handle and wrap any returned object. Each n_ method does
 * the reverse: it finds the managed peer of the Java handle without taking ownership and forwards
 * the call, and the matching Get...Handler builds and caches its delegate.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SampleSource.SampleSourceReader']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/SampleSource$SampleSourceReader", DoNotGenerateAcw=true)]
	internal partial class ISampleSourceSampleSourceReaderInvoker : global::Java.Lang.Object, global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader {

		/// <summary>
		/// Loaded once per type and used only by Validate, to reject handles whose objects are not
		/// instances of the reader class.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/SampleSource$SampleSourceReader");

		IntPtr class_ref;

		public ISampleSourceSampleSourceReaderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current native
			// frame, so a global reference is made for the instance's lifetime and the local one
			// is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public static new global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor stores the handle, so a mismatched object never
			// becomes a wrapper; the message names the Java class actually found.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.SampleSource.SampleSourceReader"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Cleared after deletion so that a second Dispose skips DeleteGlobalRef.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (ISampleSourceSampleSourceReaderInvoker); }
		}

		static Delegate cb_getBufferedPositionUs;
		static Delegate GetGetBufferedPositionUsHandler ()
		{
			// Created on the first request and kept in a static field, so every instance shares
			// one delegate for this callback.
			if (cb_getBufferedPositionUs == null)
				cb_getBufferedPositionUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetBufferedPositionUs);
			return cb_getBufferedPositionUs;
		}

		static long n_GetBufferedPositionUs (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the handle belongs to the calling Java frame and the peer
			// lookup must not take it over or free it.
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BufferedPositionUs;
		}

		IntPtr id_getBufferedPositionUs;
		public unsafe long BufferedPositionUs {
			get {
				// Looked up on the first read and cached for this instance; the descriptor ()J
				// means no arguments and a long result, which matches CallLongMethod.
				if (id_getBufferedPositionUs == IntPtr.Zero)
					id_getBufferedPositionUs = JNIEnv.GetMethodID (class_ref, "getBufferedPositionUs", "()J");
				return JNIEnv.CallLongMethod  (((global::Java.Lang.Object) this).Handle, id_getBufferedPositionUs);
			}
		}

		static Delegate cb_getTrackCount;
		static Delegate GetGetTrackCountHandler ()
		{
			if (cb_getTrackCount == null)
				cb_getTrackCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTrackCount);
			return cb_getTrackCount;
		}

		static int n_GetTrackCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TrackCount;
		}

		IntPtr id_getTrackCount;
		public unsafe int TrackCount {
			get {
				if (id_getTrackCount == IntPtr.Zero)
					id_getTrackCount = JNIEnv.GetMethodID (class_ref, "getTrackCount", "()I");
				return JNIEnv.CallIntMethod  (((global::Java.Lang.Object) this).Handle, id_getTrackCount);
			}
		}

		static Delegate cb_continueBuffering_IJ;
		static Delegate GetContinueBuffering_IJHandler ()
		{
			if (cb_continueBuffering_IJ == null)
				cb_continueBuffering_IJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long, bool>) n_ContinueBuffering_IJ);
			return cb_continueBuffering_IJ;
		}

		static bool n_ContinueBuffering_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
		{
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int and the long from Java are forwarded unchanged, in the order of the (IJ)Z
			// signature.
			return __this.ContinueBuffering (p0, p1);
		}

		/// <summary>
		/// Filled by ContinueBuffering further down on its first call.
		/// </summary>
		IntPtr id_continueBuffering_IJ;

		static Delegate cb_disable_I;
		#pragma warning disable 0169
		static Delegate GetDisable_IHandler ()
		{
			if (cb_disable_I == null)
				cb_disable_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Disable_I);
			return cb_disable_I;
		}

		static void n_Disable_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Disable (p0);
		}
#pragma warning restore 0169

		IntPtr id_disable_I;

		static Delegate cb_enable_IJ;
		#pragma warning disable 0169
		static Delegate GetEnable_IJHandler ()
		{
			if (cb_enable_IJ == null)
				cb_enable_IJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, long>) n_Enable_IJ);
			return cb_enable_IJ;
		}

		static void n_Enable_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
		{
			// Forwards the int and the long exactly as received from Java.
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enable (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_enable_IJ;

		static Delegate cb_getTrackInfo_I;
		#pragma warning disable 0169
		static Delegate GetGetTrackInfo_IHandler ()
		{
			if (cb_getTrackInfo_I == null)
				cb_getTrackInfo_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetTrackInfo_I);
			return cb_getTrackInfo_I;
		}

		static IntPtr n_GetTrackInfo_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed TrackInfo into a local JNI reference that Java
			// receives as the method result.
			return JNIEnv.ToLocalJniHandle (__this.GetTrackInfo (p0));
		}
#pragma warning restore 0169

		IntPtr id_getTrackInfo_I;

		static Delegate cb_maybeThrowError;
		#pragma warning disable 0169
		static Delegate GetMaybeThrowErrorHandler ()
		{
			if (cb_maybeThrowError == null)
				cb_maybeThrowError = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_MaybeThrowError);
			return cb_maybeThrowError;
		}

		static void n_MaybeThrowError (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaybeThrowError ();
		}
#pragma warning restore 0169

		IntPtr id_maybeThrowError;
		public unsafe void MaybeThrowError ()
		{
			// Cached on first use; the Java method takes no arguments and returns nothing.
			if (id_maybeThrowError == IntPtr.Zero)
				id_maybeThrowError = JNIEnv.GetMethodID (class_ref, "maybeThrowError", "()V");
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_maybeThrowError);
		}

		static Delegate cb_prepare_J;
		static Delegate GetPrepare_JHandler ()
		{
			if (cb_prepare_J == null)
				cb_prepare_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool>) n_Prepare_J);
			return cb_prepare_J;
		}

		static bool n_Prepare_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The boolean from the managed Prepare goes back to Java as is.
			return __this.Prepare (p0);
		}

		IntPtr id_prepare_J;

		static Delegate cb_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z;
		#pragma warning disable 0169
		static Delegate GetReadData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_ZHandler ()
		{
			if (cb_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z == null)
				cb_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long, IntPtr, IntPtr, bool, int>) n_ReadData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z);
			return cb_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z;
		}

		static int n_ReadData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z (IntPtr jnienv, IntPtr native__this, int p0, long p1, IntPtr native_p2, IntPtr native_p3, bool p4)
		{
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both holder handles are wrapped with DoNotTransfer, so the managed peers do not take
			// ownership of the references the Java caller passed.
			global::Xamarin.Exoplayer.MediaFormatHolder p2 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaFormatHolder> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.SampleHolder p3 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.SampleHolder> (native_p3, JniHandleOwnership.DoNotTransfer);
			// The managed int result is returned to Java unchanged.
			int __ret = __this.ReadData (p0, p1, p2, p3, p4);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z;

		static Delegate cb_release;
		#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Release);
			return cb_release;
		}

		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Release ();
		}
#pragma warning restore 0169

		IntPtr id_release;
		/// <summary>
		/// Calls the Java release method on the wrapped object; it does not dispose this wrapper or
		/// free class_ref, which only Dispose does.
		/// </summary>
		public unsafe void Release ()
		{
			if (id_release == IntPtr.Zero)
				id_release = JNIEnv.GetMethodID (class_ref, "release", "()V");
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_release);
		}

		static Delegate cb_seekToUs_J;
		#pragma warning disable 0169
		static Delegate GetSeekToUs_JHandler ()
		{
			if (cb_seekToUs_J == null)
				cb_seekToUs_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SeekToUs_J);
			return cb_seekToUs_J;
		}

		static void n_SeekToUs_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SeekToUs (p0);
		}
#pragma warning restore 0169

		IntPtr id_seekToUs_J;

		public unsafe void SeekToUs (long p0)
		{
			if (id_seekToUs_J == IntPtr.Zero)
				id_seekToUs_J = JNIEnv.GetMethodID (class_ref, "seekToUs", "(J)V");
			// One JValue per parameter, in descriptor order: (J)V takes a single long and returns
			// nothing.
			JNIEnv.CallVoidMethod (Handle, id_seekToUs_J, new JValue (p0));
		}

		public unsafe int ReadData (int p0, long p1, global::Xamarin.Exoplayer.MediaFormatHolder p2, global::Xamarin.Exoplayer.SampleHolder p3, bool p4)
		{
			if (id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z == IntPtr.Zero)
				id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z = JNIEnv.GetMethodID (class_ref, "readData", "(IJLcom/google/android/exoplayer/MediaFormatHolder;Lcom/google/android/exoplayer/SampleHolder;Z)I");
			return JNIEnv.CallIntMethod (Handle, id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

		public unsafe bool Prepare (long p0)
		{
			if (id_prepare_J == IntPtr.Zero)
				id_prepare_J = JNIEnv.GetMethodID (class_ref, "prepare", "(J)Z");
			// (J)Z: one long in and a boolean out, hence CallBooleanMethod.
			return JNIEnv.CallBooleanMethod (Handle, id_prepare_J, new JValue (p0));
		}

		public unsafe global::Xamarin.Exoplayer.TrackInfo GetTrackInfo (int p0)
		{
			if (id_getTrackInfo_I == IntPtr.Zero)
				id_getTrackInfo_I = JNIEnv.GetMethodID (class_ref, "getTrackInfo", "(I)Lcom/google/android/exoplayer/TrackInfo;");
			// The local reference returned by Java is given to the TrackInfo wrapper through
			// TransferLocalRef, so the wrapper owns its release.
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackInfo> (JNIEnv.CallObjectMethod (Handle, id_getTrackInfo_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		public unsafe void Enable (int p0, long p1)
		{
			if (id_enable_IJ == IntPtr.Zero)
				id_enable_IJ = JNIEnv.GetMethodID (class_ref, "enable", "(IJ)V");
			// (IJ)V: an int, then a long, and no result.
			JNIEnv.CallVoidMethod (Handle, id_enable_IJ, new JValue (p0), new JValue (p1));
		}

		public unsafe void Disable (int p0)
		{
			if (id_disable_I == IntPtr.Zero)
				id_disable_I = JNIEnv.GetMethodID (class_ref, "disable", "(I)V");
			// (I)V: a single int and no result.
			JNIEnv.CallVoidMethod (Handle, id_disable_I, new JValue (p0));
		}

		public unsafe bool ContinueBuffering (int p0, long p1)
		{
			if (id_continueBuffering_IJ == IntPtr.Zero)
				id_continueBuffering_IJ = JNIEnv.GetMethodID (class_ref, "continueBuffering", "(IJ)Z");
			// For example, ContinueBuffering(1, 2000000) sends JValue(1) as the int and
			// JValue(2000000L) as the long of (IJ)Z, and returns the boolean Java gives back.
			return JNIEnv.CallBooleanMethod (Handle, id_continueBuffering_IJ, new JValue (p0), new JValue (p1));
		}
	}
}
