/*
 * Wraps a Java object that implements the ExtractorOutput interface so managed code can call it
 * through JNI. It also supplies static handler delegates through which Java calls can reach a
 * managed IExtractorOutput. Outgoing calls (EndTracks, Track, SeekMap, DrmInitData) each resolve a
 * Java method ID against the instance's class reference, cache it, and invoke it on the wrapped
 * handle. Incoming n_ callbacks recover the managed object from the JNI handle and forward the
 * call to it. The constructor checks the handle's type and holds a global class reference, which
 * Dispose releases.
 */
using Android.Runtime;
using System;

namespace Xamarin.Exoplayer.Extractor {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@jniname='extractor/ExtractorOutput']"
	[Register ("com/google/android/exoplayer/extractor/ExtractorOutput", DoNotGenerateAcw=true)]
	internal partial class IExtractorOutputInvoker : Java.Lang.Object, IExtractorOutput {

		/// <summary>
		/// Resolved once for the type; Validate checks every incoming handle against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/extractor/ExtractorOutput");

		/// <summary>
		/// Global reference to the runtime class of the wrapped instance; every method ID is looked
		/// up against it, and it is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate runs before the base constructor takes the handle, so a handle of the wrong
		/// Java type throws InvalidCastException before anything is wrapped.
		/// </summary>
		public IExtractorOutputInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			var jnienv = JNIEnv.GetObjectClass (Handle);
			// GetObjectClass yields a local reference that would die with the current JNI frame,
			// so it is promoted to a global one and the local copy is freed.
			class_ref = JNIEnv.NewGlobalRef (jnienv);
			JNIEnv.DeleteLocalRef (jnienv);
		}

		public static new IExtractorOutput GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IExtractorOutput> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Any instance of a class implementing the interface passes this check, not just one
			// exact class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.extractor.ExtractorOutput"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and reset make a second Dispose skip DeleteGlobalRef instead of
			// freeing the same reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			// ThresholdClass and ThresholdType identify this wrapper's class reference and type to
			// the base binding class.
			get { return typeof (IExtractorOutputInvoker); }
		}
		static Delegate cb_drmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_;
#pragma warning disable 0169
		static Delegate GetDrmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_Handler ()
		{
			// The delegate is built on the first request and the same instance is returned
			// afterwards.
			if (cb_drmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_ == null)
				cb_drmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DrmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_);
			return cb_drmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_;
		}

		static void n_DrmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because both handles belong to the Java caller; the wrappers
			// take no ownership of them.
			IExtractorOutput __this = global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Extractor.IExtractorOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Drm.DrmInitData p0 = global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Drm.DrmInitData> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DrmInitData (p0);
		}
#pragma warning restore 0169

		IntPtr id_drmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_;
		static Delegate cb_endTracks;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy create-once pattern as the DrmInitData handler, for a method with no
		/// arguments.
		/// </summary>
		static Delegate GetEndTracksHandler ()
		{
			if (cb_endTracks == null)
				cb_endTracks = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EndTracks);
			return cb_endTracks;
		}

		static void n_EndTracks (IntPtr jnienv, IntPtr native__this)
		{
			IExtractorOutput __this = global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Extractor.IExtractorOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EndTracks ();
		}
#pragma warning restore 0169

		IntPtr id_endTracks;
		public unsafe void EndTracks ()
		{
			// The method ID is looked up on the first call and cached per instance; it is only
			// valid for the class in class_ref.
			if (id_endTracks == IntPtr.Zero)
				id_endTracks = JNIEnv.GetMethodID (class_ref, "endTracks", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_endTracks);
		}

		static Delegate cb_seekMap_Lcom_google_android_exoplayer_extractor_SeekMap_;
#pragma warning disable 0169
		static Delegate GetSeekMap_Lcom_google_android_exoplayer_extractor_SeekMap_Handler ()
		{
			if (cb_seekMap_Lcom_google_android_exoplayer_extractor_SeekMap_ == null)
				cb_seekMap_Lcom_google_android_exoplayer_extractor_SeekMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SeekMap_Lcom_google_android_exoplayer_extractor_SeekMap_);
			return cb_seekMap_Lcom_google_android_exoplayer_extractor_SeekMap_;
		}

		static void n_SeekMap_Lcom_google_android_exoplayer_extractor_SeekMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IExtractorOutput __this = global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Extractor.IExtractorOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Extractor.ISeekMap p0 = global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Extractor.ISeekMap> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SeekMap (p0);
		}
#pragma warning restore 0169

		IntPtr id_seekMap_Lcom_google_android_exoplayer_extractor_SeekMap_;
		static Delegate cb_track_I;
#pragma warning disable 0169
		/// <summary>
		/// The Func delegate returns an IntPtr because track hands an object back to Java.
		/// </summary>
		static Delegate GetTrack_IHandler ()
		{
			if (cb_track_I == null)
				cb_track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Track_I);
			return cb_track_I;
		}

		static IntPtr n_Track_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IExtractorOutput __this = global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Extractor.IExtractorOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed ITrackOutput is handed back to Java as a new local JNI reference.
			return JNIEnv.ToLocalJniHandle (__this.Track (p0));
		}
#pragma warning restore 0169

		IntPtr id_track_I;

		public unsafe global::Xamarin.Exoplayer.Extractor.ITrackOutput Track (int p0)
		{
			if (id_track_I == IntPtr.Zero)
				id_track_I = JNIEnv.GetMethodID (class_ref, "track", "(I)Lcom/google/android/exoplayer/extractor/TrackOutput;");
			// TransferLocalRef makes the returned wrapper own the local reference from
			// CallObjectMethod, so it is released with the wrapper.
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.ITrackOutput> (JNIEnv.CallObjectMethod (Handle, id_track_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		public unsafe void SeekMap (global::Xamarin.Exoplayer.Extractor.ISeekMap p0)
		{
			if (id_seekMap_Lcom_google_android_exoplayer_extractor_SeekMap_ == IntPtr.Zero)
				id_seekMap_Lcom_google_android_exoplayer_extractor_SeekMap_ = JNIEnv.GetMethodID (class_ref, "seekMap", "(Lcom/google/android/exoplayer/extractor/SeekMap;)V");
			// The managed argument goes to Java as a JValue wrapping its object reference.
			JNIEnv.CallVoidMethod (Handle, id_seekMap_Lcom_google_android_exoplayer_extractor_SeekMap_, new JValue (p0));
		}

		public unsafe void DrmInitData (global::Xamarin.Exoplayer.Drm.DrmInitData p0)
		{
			if (id_drmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_ == IntPtr.Zero)
				id_drmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_ = JNIEnv.GetMethodID (class_ref, "drmInitData", "(Lcom/google/android/exoplayer/drm/DrmInitData;)V");
			JNIEnv.CallVoidMethod (Handle, id_drmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_, new JValue (p0));
		}
	}
}
