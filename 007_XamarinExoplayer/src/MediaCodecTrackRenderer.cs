/*
 * Exposes a Java MediaCodec-based track renderer to C# through JNI. Properties and methods look up
 * Java field and method IDs once, cache them, and then read, write or invoke them on the object's
 * Handle. Calls run both ways: managed callers reach Java through JNIEnv calls, and Java reaches
 * managed overrides through the static n_ callbacks, whose delegates the Get…Handler methods build
 * once and the Register attributes name. Virtual wrappers compare GetType() with ThresholdType so
 * that a managed subclass reaches the Java base implementation instead of looping back into
 * itself. Nested types carry the decoder-initialization exception and adapt the EventListener
 * interface between Java listeners and C# event handlers.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer/MediaCodecTrackRenderer", DoNotGenerateAcw=true)]
	public abstract partial class MediaCodecTrackRenderer : global::Xamarin.Exoplayer.TrackRenderer {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer']/field[@name='codecCounters']"
		[Register ("codecCounters")]
		public global::Xamarin.Exoplayer.CodecCounters CodecCounters {
			// Reads the Java codecCounters field on every access. Only the field ID is cached on
			// the managed side, so a value written from Java is seen immediately.
			get {
				// IntPtr.Zero means the field ID has not been resolved yet. The getter and the
				// setter share this static slot, so whichever of them runs first fills it for
				// both.
				if (codecCounters_jfieldId == IntPtr.Zero)
					codecCounters_jfieldId = JNIEnv.GetFieldID (class_ref, "codecCounters", "Lcom/google/android/exoplayer/CodecCounters;");
				// GetObjectField returns a new local reference to the object currently stored in
				// the Java field.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, codecCounters_jfieldId);
				// TransferLocalRef passes ownership of that local reference to GetObject, which is
				// why no DeleteLocalRef follows. An existing managed peer for the same Java object
				// can be returned instead of a new wrapper.
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.CodecCounters> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (codecCounters_jfieldId == IntPtr.Zero)
					codecCounters_jfieldId = JNIEnv.GetFieldID (class_ref, "codecCounters", "Lcom/google/android/exoplayer/CodecCounters;");
				// ToLocalJniHandle creates a local reference for the value being stored, because
				// SetField takes a raw JNI handle rather than a managed object.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, codecCounters_jfieldId, local_value);
				} finally {
					// Deleting the local reference in finally releases it even if SetField throws.
					// Once the store succeeds, the Java field holds its own reference, so the
					// object stays reachable without this one.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}
		/// <summary>
		/// This is shared by every instance, because JNI field IDs belong to the Java class and not
		/// to an object. One lookup therefore serves all renderers.
		/// </summary>
		static IntPtr codecCounters_jfieldId;

		// The following are fields from: com.google.android.exoplayer.MediaCodecTrackRenderer

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer']/field[@name='eventHandler']"
		[Register ("eventHandler")]
		protected global::Android.OS.Handler EventHandler {
			// Uses the same read path as CodecCounters, against the eventHandler field of type
			// android.os.Handler.
			get {
				// Shares its cached ID slot with the setter below, so a single lookup covers both
				// directions.
				if (eventHandler_jfieldId == IntPtr.Zero)
					eventHandler_jfieldId = JNIEnv.GetFieldID (class_ref, "eventHandler", "Landroid/os/Handler;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, eventHandler_jfieldId);
				// The returned local reference is owned and released by the Handler wrapper
				// through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (eventHandler_jfieldId == IntPtr.Zero)
					eventHandler_jfieldId = JNIEnv.GetFieldID (class_ref, "eventHandler", "Landroid/os/Handler;");
				// A temporary local reference is made for the Handler being stored and is released
				// in finally after SetField.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, eventHandler_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}
		/// <summary>
		/// This is static for the same reason as codecCounters_jfieldId: it is resolved against the
		/// class, not an instance.
		/// </summary>
		static IntPtr eventHandler_jfieldId;

		// The following are fields from: com.google.android.exoplayer.MediaCodecTrackRenderer

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer']/field[@name='SOURCE_STATE_NOT_READY']"
		[Register ("SOURCE_STATE_NOT_READY")]
		protected const int SourceStateNotReady = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer']/field[@name='SOURCE_STATE_READY']"
		[Register ("SOURCE_STATE_READY")]
		protected const int SourceStateReady = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer']/field[@name='SOURCE_STATE_READY_READ_MAY_FAIL']"
		[Register ("SOURCE_STATE_READY_READ_MAY_FAIL")]
		protected const int SourceStateReadyReadMayFail = (int) 2;

		/// <summary>
		/// Holds the Java class reference that JNIEnv.FindClass fills on first use. It is passed by
		/// ref so that later reads of class_ref reuse it instead of searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Every field and method ID lookup in this class starts from this class reference,
				// so it is the root of all the cached IDs in the file.
				return JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecTrackRenderer", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType work together in each virtual wrapper to decide whether
		/// a call may dispatch virtually or must target this Java class's own implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			// If GetType() equals this type, the object is a plain wrapper and a virtual Java call
			// is correct. Any other runtime type is a managed subclass, whose Java peer would send
			// a virtual call straight back into the managed override.
			get { return typeof (MediaCodecTrackRenderer); }
		}

		/// <summary>
		/// Used when a Java object already exists and needs a managed wrapper. The transfer
		/// argument says whether the wrapper takes over the incoming reference or leaves it with
		/// the caller.
		/// </summary>
		protected MediaCodecTrackRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZLandroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_EventListener_;

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer.DecoderInitializationException']"
		[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer/MediaCodecTrackRenderer$DecoderInitializationException", DoNotGenerateAcw=true)]
		public class DecoderInitializationException : global::Java.Lang.Exception {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer$DecoderInitializationException']/field[@name='decoderName']"
			[Register ("decoderName")]
			public string DecoderName {
				// Reads the Java string field decoderName and returns a managed copy of it.
				get {
					// The ID is looked up on the nested exception class's own class_ref, not on
					// the outer renderer's class.
					if (decoderName_jfieldId == IntPtr.Zero)
						decoderName_jfieldId = JNIEnv.GetFieldID (class_ref, "decoderName", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, decoderName_jfieldId);
					// GetString copies the Java string into a managed string and, with
					// TransferLocalRef, releases the local reference that GetObjectField returned.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				} 
				set {
					if (decoderName_jfieldId == IntPtr.Zero)
						decoderName_jfieldId = JNIEnv.GetFieldID (class_ref, "decoderName", "Ljava/lang/String;");
					// NewString makes a Java string from the managed value as a local reference.
					// It is deleted in finally once SetField has stored it in the field.
					IntPtr local_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, decoderName_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}
			/// <summary>
			/// This is static because field IDs are per class. The getter and setter above both
			/// fill and reuse it.
			/// </summary>
			static IntPtr decoderName_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer$DecoderInitializationException']/field[@name='diagnosticInfo']"
			[Register ("diagnosticInfo")]
			public string DiagnosticInfo {
				// Follows the same pattern as DecoderName, for the diagnosticInfo string field.
				get {
					if (diagnosticInfo_jfieldId == IntPtr.Zero)
						diagnosticInfo_jfieldId = JNIEnv.GetFieldID (class_ref, "diagnosticInfo", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, diagnosticInfo_jfieldId);
					// The managed string returned here is a copy, so later changes to the Java
					// field are not reflected in it.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				} 
				set {
					if (diagnosticInfo_jfieldId == IntPtr.Zero)
						diagnosticInfo_jfieldId = JNIEnv.GetFieldID (class_ref, "diagnosticInfo", "Ljava/lang/String;");
					// A temporary Java string is created for the store and released in finally,
					// whether or not SetField succeeds.
					IntPtr local_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, diagnosticInfo_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}
			static IntPtr diagnosticInfo_jfieldId;

			/// <summary>
			/// This cache is separate from the outer class's java_class_handle because the nested
			/// exception is a distinct Java class with its own class reference.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecTrackRenderer$DecoderInitializationException", ref java_class_handle); }
			}

			/// <summary>
			/// Both dispatch properties point at the exception's own Java class and managed type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MediaCodecTrackRenderer.DecoderInitializationException); }
			}

			/// <summary>
			/// Wraps an existing Java exception object. The transfer argument tells the base class
			/// who owns the incoming reference.
			/// </summary>
			protected DecoderInitializationException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
				}

			static IntPtr id_ctor_Lcom_google_android_exoplayer_MediaFormat_Ljava_lang_Throwable_I;
			static IntPtr id_ctor_Lcom_google_android_exoplayer_MediaFormat_Ljava_lang_Throwable_Ljava_lang_String_;
		}

		[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer/MediaCodecTrackRenderer$EventListener", DoNotGenerateAcw=true)]
		internal partial class IEventListenerInvoker : global::Java.Lang.Object, global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener {

			/// <summary>
			/// Resolved once, when the type is first used, and never freed. Validate checks every
			/// incoming handle against this interface class.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecTrackRenderer$EventListener");

			/// <summary>
			/// This is a per-instance class reference, not a static one, because the invoker can
			/// wrap objects of many Java classes that implement EventListener. Method IDs must be
			/// looked up on each object's actual class.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Validate runs as the argument to the base constructor, so a handle of the wrong Java
			/// type throws InvalidCastException before any wrapper state is set up.
			/// </summary>
			public IEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference to the object's runtime class. It is
				// promoted to a global reference so it survives past this call, and the local one
				// is deleted immediately.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// The new modifier hides the inherited GetObject so callers get a result typed as
			/// IEventListener. An existing managed peer is reused when there is one.
			/// </summary>
			public static new global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// IsInstanceOf checks the handle against the EventListener interface. The error
				// message names both the object's actual Java class and the expected interface.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
					JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.MediaCodecTrackRenderer.EventListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Frees the global class reference taken in the constructor. Zeroing the field
				// afterwards makes a second Dispose call skip the delete instead of freeing the
				// reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Returns this object's own class rather than the interface, which matches the class
			/// the per-instance method IDs were resolved on.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IEventListenerInvoker); }
			}

			static Delegate cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_;
			/// <summary>
			/// Builds the delegate on first request and keeps it in a static field, so every later
			/// registration reuses the same wrapped n_OnCryptoError.
			/// </summary>
			static Delegate GetOnCryptoError_Landroid_media_MediaCodec_CryptoException_Handler ()
			{
				if (cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_ == null)
					cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCryptoError_Landroid_media_MediaCodec_CryptoException_);
				return cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_;
			}

			/// <summary>
			/// Called when Java invokes onCryptoError on an object whose listener is implemented in
			/// C#. Both handles are wrapped with DoNotTransfer because the references belong to the
			/// Java caller, and the call is then forwarded to the managed listener.
			/// </summary>
			static void n_OnCryptoError_Landroid_media_MediaCodec_CryptoException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Media.MediaCodec.CryptoException p0 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec.CryptoException> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnCryptoError (p0);
			}

			/// <summary>
			/// This is an instance field, unlike the renderer's static method IDs, because it is
			/// resolved against this instance's own class_ref.
			/// </summary>
			IntPtr id_onCryptoError_Landroid_media_MediaCodec_CryptoException_;

			static Delegate cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_;
			/// <summary>
			/// Uses the same lazy, static delegate cache as the crypto-error handler above.
			/// </summary>
			static Delegate GetOnDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_Handler ()
			{
				if (cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ == null)
					cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_);
				return cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_;
			}

			/// <summary>
			/// Wraps the incoming DecoderInitializationException handle without taking ownership,
			/// then forwards it to the managed listener.
			/// </summary>
			static void n_OnDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnDecoderInitializationError (p0);
			}

			IntPtr id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_;

			static Delegate cb_onDecoderInitialized_Ljava_lang_String_JJ;
			/// <summary>
			/// The delegate type has two long parameters at the end, matching the two J entries in
			/// the method's JNI signature.
			/// </summary>
			static Delegate GetOnDecoderInitialized_Ljava_lang_String_JJHandler ()
			{
				if (cb_onDecoderInitialized_Ljava_lang_String_JJ == null)
					cb_onDecoderInitialized_Ljava_lang_String_JJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, long>) n_OnDecoderInitialized_Ljava_lang_String_JJ);
				return cb_onDecoderInitialized_Ljava_lang_String_JJ;
			}

			/// <summary>
			/// The two long arguments arrive as plain values and pass straight through. Only the
			/// string needs conversion.
			/// </summary>
			static void n_OnDecoderInitialized_Ljava_lang_String_JJ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, long p2)
			{
				global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string into a managed string. DoNotTransfer leaves the caller's
				// local reference untouched.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnDecoderInitialized (p0, p1, p2);
			}

			IntPtr id_onDecoderInitialized_Ljava_lang_String_JJ;

			/// <summary>
			/// Calls a Java listener from C#. The string argument is turned into a Java local
			/// reference for the duration of the call and deleted in finally, while the longs go
			/// into JValue unchanged.
			/// </summary>
			public unsafe void OnDecoderInitialized (string p0, long p1, long p2)
			{
				// The ID is resolved against this instance's class_ref, so two invokers wrapping
				// different Java classes keep separate IDs.
				if (id_onDecoderInitialized_Ljava_lang_String_JJ == IntPtr.Zero)
					id_onDecoderInitialized_Ljava_lang_String_JJ = JNIEnv.GetMethodID (class_ref, "onDecoderInitialized", "(Ljava/lang/String;JJ)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JNIEnv.CallVoidMethod (Handle, id_onDecoderInitialized_Ljava_lang_String_JJ, new JValue (native_p0), new JValue (p1), new JValue (p2));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Passes the managed exception to Java by its existing handle through JValue. No local
			/// reference is created, so none needs to be deleted.
			/// </summary>
			public unsafe void OnDecoderInitializationError (global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException p0)
			{
				if (id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ == IntPtr.Zero)
					id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ = JNIEnv.GetMethodID (class_ref, "onDecoderInitializationError", "(Lcom/google/android/exoplayer/MediaCodecTrackRenderer$DecoderInitializationException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_, new JValue (p0));
			}

			/// <summary>
			/// Same shape as OnDecoderInitializationError: one object argument is passed by handle,
			/// with no temporary references to release.
			/// </summary>
			public unsafe void OnCryptoError (global::Android.Media.MediaCodec.CryptoException p0)
			{
				if (id_onCryptoError_Landroid_media_MediaCodec_CryptoException_ == IntPtr.Zero)
					id_onCryptoError_Landroid_media_MediaCodec_CryptoException_ = JNIEnv.GetMethodID (class_ref, "onCryptoError", "(Landroid/media/MediaCodec$CryptoException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onCryptoError_Landroid_media_MediaCodec_CryptoException_, new JValue (p0));
			}
		}

		/// <summary>
		/// Carries the single CryptoException argument of onCryptoError to C# event handlers,
		/// unchanged, as P0.
		/// </summary>
		public class CryptoErrorEventArgs : global::System.EventArgs {

			public CryptoErrorEventArgs (global::Android.Media.MediaCodec.CryptoException p0)
			{
				this.p0 = p0;
			}

			global::Android.Media.MediaCodec.CryptoException p0;
			public global::Android.Media.MediaCodec.CryptoException P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Carries the DecoderInitializationException passed to onDecoderInitializationError,
		/// unchanged, as P0.
		/// </summary>
		public class DecoderInitializationErrorEventArgs : global::System.EventArgs {

			public DecoderInitializationErrorEventArgs (global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException p0)
			{
				this.p0 = p0;
			}

			global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException p0;
			public global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException P0 {
				get { return p0; }
			}
		}

		public class DecoderInitializedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Stores the three onDecoderInitialized arguments in the same order in which the
			/// callback received them.
			/// </summary>
			public DecoderInitializedEventArgs (string p0, long p1, long p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			string p0;
			public string P0 {
				get { return p0; }
			}

			long p1;
			public long P1 {
				get { return p1; }
			}

			long p2;
			public long P2 {
				get { return p2; }
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer']/interface[@name='MediaCodecTrackRenderer.EventListener']"
		[Register ("com/google/android/exoplayer/MediaCodecTrackRenderer$EventListener", "", "Xamarin.Exoplayer.MediaCodecTrackRenderer/IEventListenerInvoker")]
		public interface IEventListener : IJavaObject, IDisposable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer']/interface[@name='MediaCodecTrackRenderer.EventListener']/method[@name='onCryptoError' and count(parameter)=1 and parameter[1][@type='android.media.MediaCodec.CryptoException']]"
			[Register ("onCryptoError", "(Landroid/media/MediaCodec$CryptoException;)V", "GetOnCryptoError_Landroid_media_MediaCodec_CryptoException_Handler:Xamarin.Exoplayer.MediaCodecTrackRenderer/IEventListenerInvoker, XamarinExoPlayer")]
			void OnCryptoError (global::Android.Media.MediaCodec.CryptoException p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer']/interface[@name='MediaCodecTrackRenderer.EventListener']/method[@name='onDecoderInitializationError' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.MediaCodecTrackRenderer.DecoderInitializationException']]"
			[Register ("onDecoderInitializationError", "(Lcom/google/android/exoplayer/MediaCodecTrackRenderer$DecoderInitializationException;)V", "GetOnDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_Handler:Xamarin.Exoplayer.MediaCodecTrackRenderer/IEventListenerInvoker, XamarinExoPlayer")]
			void OnDecoderInitializationError (global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecTrackRenderer']/interface[@name='MediaCodecTrackRenderer.EventListener']/method[@name='onDecoderInitialized' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
			[Register ("onDecoderInitialized", "(Ljava/lang/String;JJ)V", "GetOnDecoderInitialized_Ljava_lang_String_JJHandler:Xamarin.Exoplayer.MediaCodecTrackRenderer/IEventListenerInvoker, XamarinExoPlayer")]
			void OnDecoderInitialized (string p0, long p1, long p2);
		}

		/// <summary>
		/// A Java-side adapter that lets C# event handlers act as a Java EventListener. Each
		/// callback is forwarded to the matching handler field together with the stored sender.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("mono/com/google/android/exoplayer/MediaCodecTrackRenderer_EventListenerImplementor")]
		internal sealed class IEventListenerImplementor : global::Java.Lang.Object, IEventListener {

			object sender;

			/// <summary>
			/// StartCreateInstance creates the Java object through its no-argument constructor as a
			/// local reference, and the base constructor takes ownership of it.
			/// </summary>
			public IEventListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/google/android/exoplayer/MediaCodecTrackRenderer_EventListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// FinishCreateInstance completes construction of the Java object once the managed
				// peer exists and its Handle is available.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// sender is passed as the first argument to every handler, so subscribers see the
				// object they subscribed on rather than this adapter.
				this.sender = sender;

			}
#pragma warning disable 0169
			/// <summary>
			/// These are public delegate fields rather than events. Each one can hold several
			/// handlers combined with += and is read once per callback.
			/// </summary>
			public EventHandler<CryptoErrorEventArgs> OnCryptoErrorHandler;
#pragma warning restore 0169

#pragma warning disable 0169
			public EventHandler<DecoderInitializationErrorEventArgs> OnDecoderInitializationErrorHandler;
#pragma warning restore 0169

#pragma warning disable 0169
			public EventHandler<DecoderInitializedEventArgs> OnDecoderInitializedHandler;
#pragma warning restore 0169

			public void OnCryptoError (global::Android.Media.MediaCodec.CryptoException p0)
			{
				// Copying the field into a local before the null check means that if the handler
				// is cleared between the check and the invocation, the call still uses the copied
				// delegate and does not hit a NullReferenceException.
				EventHandler<CryptoErrorEventArgs> handler = this.OnCryptoErrorHandler;
				// With no handler attached, the callback is dropped silently and no event args
				// object is built.
				if (handler != null)
					handler (this.sender, new CryptoErrorEventArgs (p0));
			}

			public void OnDecoderInitializationError (global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException p0)
			{
				// Uses the same copy-then-check pattern as OnCryptoError, wrapping the exception
				// in DecoderInitializationErrorEventArgs.
				EventHandler<DecoderInitializationErrorEventArgs> handler = this.OnDecoderInitializationErrorHandler;
				if (handler != null)
					handler (this.sender, new DecoderInitializationErrorEventArgs (p0));
			}

			public void OnDecoderInitialized (string p0, long p1, long p2)
			{
				// Uses the same copy-then-check pattern, passing the name string and both longs
				// into the event args unchanged.
				EventHandler<DecoderInitializedEventArgs> handler = this.OnDecoderInitializedHandler;
				if (handler != null)
					handler (this.sender, new DecoderInitializedEventArgs (p0, p1, p2));
			}

			internal static bool __IsEmpty (IEventListenerImplementor value)
			{
				// Returns true only when all three handler fields are null, meaning there is
				// nothing left to dispatch to.
				return value.OnCryptoErrorHandler == null && value.OnDecoderInitializationErrorHandler == null && value.OnDecoderInitializedHandler == null;
			}
		}

		/// <summary>
		/// Every concrete subclass must supply this method, because there is no Java call-through
		/// for it. Java reaches it through n_ProcessOutputBuffer, whose seven arguments map one to
		/// one onto p0 to p6.
		/// </summary>
		[global::Android.Runtime.Register ("processOutputBuffer", "(JJLandroid/media/MediaCodec;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;IZ)Z", "GetProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZHandler")]
		protected abstract bool ProcessOutputBuffer (long p0, long p1, global::Android.Media.MediaCodec p2, global::Java.Nio.ByteBuffer p3, global::Android.Media.MediaCodec.BufferInfo p4, int p5, bool p6);

		static Delegate cb_getBufferedPositionUs;
		/// <summary>
		/// The lazy-delegate pattern repeats for every overridable Java method below: the static
		/// cb_ field is filled on the first request and reused afterwards.
		/// </summary>
		static Delegate GetGetBufferedPositionUsHandler ()
		{
			if (cb_getBufferedPositionUs == null)
				cb_getBufferedPositionUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetBufferedPositionUs);
			return cb_getBufferedPositionUs;
		}

		/// <summary>
		/// Called from Java when a managed subclass overrides getBufferedPositionUs. It finds the
		/// managed peer and returns the value of its property.
		/// </summary>
		static long n_GetBufferedPositionUs (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BufferedPositionUs;
		}

		static IntPtr id_getBufferedPositionUs;
		protected override long BufferedPositionUs {
			[Register ("getBufferedPositionUs", "()J", "GetGetBufferedPositionUsHandler")]
			get {
				// This cached ID is used only on the virtual path. The non-virtual branch below
				// resolves its ID against ThresholdClass on every call.
				if (id_getBufferedPositionUs == IntPtr.Zero)
					id_getBufferedPositionUs = JNIEnv.GetMethodID (class_ref, "getBufferedPositionUs", "()J");
				try {

					// For a plain wrapper, GetType() equals ThresholdType and the call dispatches
					// virtually. For a C# subclass that does not override this property, the
					// non-virtual call runs this class's Java getBufferedPositionUs and does not
					// loop back into n_GetBufferedPositionUs.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getBufferedPositionUs);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBufferedPositionUs", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getDequeueOutputBufferTimeoutUs;
		static Delegate GetGetDequeueOutputBufferTimeoutUsHandler ()
		{
			if (cb_getDequeueOutputBufferTimeoutUs == null)
				cb_getDequeueOutputBufferTimeoutUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDequeueOutputBufferTimeoutUs);
			return cb_getDequeueOutputBufferTimeoutUs;
		}

		/// <summary>
		/// Forwards Java's call to the managed DequeueOutputBufferTimeoutUs and returns the long to
		/// Java unchanged.
		/// </summary>
		static long n_GetDequeueOutputBufferTimeoutUs (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DequeueOutputBufferTimeoutUs;
		}

		static IntPtr id_getDequeueOutputBufferTimeoutUs;
		/// <summary>
		/// Declared virtual rather than override, so this level introduces it. A subclass override
		/// is reached from Java through n_GetDequeueOutputBufferTimeoutUs.
		/// </summary>
		protected virtual long DequeueOutputBufferTimeoutUs {
			[Register ("getDequeueOutputBufferTimeoutUs", "()J", "GetGetDequeueOutputBufferTimeoutUsHandler")]
			get {
				if (id_getDequeueOutputBufferTimeoutUs == IntPtr.Zero)
					id_getDequeueOutputBufferTimeoutUs = JNIEnv.GetMethodID (class_ref, "getDequeueOutputBufferTimeoutUs", "()J");
				try {

					// Uses the same threshold dispatch as BufferedPositionUs, so a subclass that
					// calls the base getter gets the Java implementation of this class.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getDequeueOutputBufferTimeoutUs);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDequeueOutputBufferTimeoutUs", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getDurationUs;
		static Delegate GetGetDurationUsHandler ()
		{
			if (cb_getDurationUs == null)
				cb_getDurationUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDurationUs);
			return cb_getDurationUs;
		}

		/// <summary>
		/// Forwards Java's getDurationUs to the managed DurationUs and passes its long result back.
		/// </summary>
		static long n_GetDurationUs (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DurationUs;
		}

		static IntPtr id_getDurationUs;
		protected override long DurationUs {
			[Register ("getDurationUs", "()J", "GetGetDurationUsHandler")]
			get {
				if (id_getDurationUs == IntPtr.Zero)
					id_getDurationUs = JNIEnv.GetMethodID (class_ref, "getDurationUs", "()J");
				try {

					// Uses the same threshold split: a virtual call for plain wrappers and a
					// non-virtual call on this class for managed subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getDurationUs);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDurationUs", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_isEnded;
		static Delegate GetIsEndedHandler ()
		{
			if (cb_isEnded == null)
				cb_isEnded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnded);
			return cb_isEnded;
		}

		/// <summary>
		/// Returns the managed IsEnded value to Java as a JNI boolean.
		/// </summary>
		static bool n_IsEnded (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEnded;
		}

		static IntPtr id_isEnded;
		protected override bool IsEnded {
			[Register ("isEnded", "()Z", "GetIsEndedHandler")]
			get {
				if (id_isEnded == IntPtr.Zero)
					id_isEnded = JNIEnv.GetMethodID (class_ref, "isEnded", "()Z");
				try {

					// This is the boolean counterpart of the long-valued properties and follows
					// the same threshold check.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isEnded);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEnded", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_isReady;
		static Delegate GetIsReadyHandler ()
		{
			if (cb_isReady == null)
				cb_isReady = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsReady);
			return cb_isReady;
		}

		/// <summary>
		/// Returns the managed IsReady value to Java as a JNI boolean.
		/// </summary>
		static bool n_IsReady (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsReady;
		}

		static IntPtr id_isReady;
		protected override bool IsReady {
			[Register ("isReady", "()Z", "GetIsReadyHandler")]
			get {
				if (id_isReady == IntPtr.Zero)
					id_isReady = JNIEnv.GetMethodID (class_ref, "isReady", "()Z");
				try {

					// A virtual call is used only when the runtime type is exactly this class.
					// Otherwise this class's Java isReady runs non-virtually.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isReady);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isReady", "()Z"));
				} finally {
				}
			}
		}

		static IntPtr id_getSourceState;
		/// <summary>
		/// This property is not virtual on the managed side and has no threshold check. The Java
		/// call always dispatches virtually, so any Java override of getSourceState supplies the
		/// value.
		/// </summary>
		protected int SourceState {
			[Register ("getSourceState", "()I", "GetGetSourceStateHandler")]
			get {
				if (id_getSourceState == IntPtr.Zero)
					id_getSourceState = JNIEnv.GetMethodID (class_ref, "getSourceState", "()I");
				try {
					return JNIEnv.CallIntMethod (Handle, id_getSourceState);
				} finally {
				}
			}
		}

		static Delegate cb_canReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_;
		static Delegate GetCanReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_Handler ()
		{
			if (cb_canReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_ == null)
				cb_canReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr, IntPtr, bool>) n_CanReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_);
			return cb_canReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_;
		}

		/// <summary>
		/// Wraps the codec and both ExoPlayer MediaFormat handles as managed peers without taking
		/// ownership. The bool p1 arrives by value.
		/// </summary>
		static bool n_CanReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec p0 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.MediaFormat p2 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaFormat> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.MediaFormat p3 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaFormat> (native_p3, JniHandleOwnership.DoNotTransfer);
			// The managed answer is returned to Java as a JNI boolean.
			bool __ret = __this.CanReconfigureCodec (p0, p1, p2, p3);
			return __ret;
		}

		static IntPtr id_canReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_;

		static IntPtr id_codecInitialized;
		/// <summary>
		/// The empty connector in Register means Java cannot route this method to a managed
		/// override. The call is always a plain virtual Java call on the object.
		/// </summary>
		[Register ("codecInitialized", "()Z", "")]
		protected bool CodecInitialized ()
		{
			if (id_codecInitialized == IntPtr.Zero)
				id_codecInitialized = JNIEnv.GetMethodID (class_ref, "codecInitialized", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_codecInitialized);
			} finally {
			}
		}

		static Delegate cb_configureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_;
		static Delegate GetConfigureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_Handler ()
		{
			if (cb_configureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_ == null)
				cb_configureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ConfigureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_);
			return cb_configureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_;
		}

		/// <summary>
		/// Wraps the codec, the platform MediaFormat and the MediaCrypto handles without taking
		/// ownership, copies the codec name string, and forwards all four to ConfigureCodec.
		/// </summary>
		static void n_ConfigureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec p0 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaFormat p2 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCrypto p3 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCrypto> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.ConfigureCodec (p0, p1, p2, p3);
		}

		static IntPtr id_configureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_;

		static Delegate cb_doPrepare_J;
		static Delegate GetDoPrepare_JHandler ()
		{
			if (cb_doPrepare_J == null)
				cb_doPrepare_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int>) n_DoPrepare_J);
			return cb_doPrepare_J;
		}

		/// <summary>
		/// Forwards the long argument to DoPrepare and returns its int result to Java unchanged.
		/// </summary>
		static int n_DoPrepare_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.DoPrepare (p0);
			return __ret;
		}

		static IntPtr id_doPrepare_J;

		static Delegate cb_doSomeWork_JJ;
		static Delegate GetDoSomeWork_JJHandler ()
		{
			if (cb_doSomeWork_JJ == null)
				cb_doSomeWork_JJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, long>) n_DoSomeWork_JJ);
			return cb_doSomeWork_JJ;
		}

		/// <summary>
		/// Forwards both long arguments, in order, to DoSomeWork.
		/// </summary>
		static void n_DoSomeWork_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DoSomeWork (p0, p1);
		}

		static IntPtr id_doSomeWork_JJ;

		static Delegate cb_getDecoderInfo_Ljava_lang_String_Z;
		static Delegate GetGetDecoderInfo_Ljava_lang_String_ZHandler ()
		{
			if (cb_getDecoderInfo_Ljava_lang_String_Z == null)
				cb_getDecoderInfo_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_GetDecoderInfo_Ljava_lang_String_Z);
			return cb_getDecoderInfo_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Copies the Java string argument and passes it, together with the bool, to the managed
		/// GetDecoderInfo.
		/// </summary>
		static IntPtr n_GetDecoderInfo_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The returned DecoderInfo is handed back to Java as a new local reference from
			// ToLocalJniHandle. JNI frees local references made during a native call when that
			// call returns, so none is deleted here.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetDecoderInfo (p0, p1));
			return __ret;
		}

		static IntPtr id_getDecoderInfo_Ljava_lang_String_Z;

		static Delegate cb_handlesMimeType_Ljava_lang_String_;
		static Delegate GetHandlesMimeType_Ljava_lang_String_Handler ()
		{
			if (cb_handlesMimeType_Ljava_lang_String_ == null)
				cb_handlesMimeType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_HandlesMimeType_Ljava_lang_String_);
			return cb_handlesMimeType_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the MIME type string without taking the caller's reference and returns the
		/// managed HandlesMimeType result as a JNI boolean.
		/// </summary>
		static bool n_HandlesMimeType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.HandlesMimeType (p0);
			return __ret;
		}

		static IntPtr id_handlesMimeType_Ljava_lang_String_;

		static IntPtr id_haveFormat;
		/// <summary>
		/// Like CodecInitialized, this has an empty connector, so Java cannot override it from C#.
		/// It is always a virtual call on the Java object.
		/// </summary>
		[Register ("haveFormat", "()Z", "")]
		protected bool HaveFormat ()
		{
			if (id_haveFormat == IntPtr.Zero)
				id_haveFormat = JNIEnv.GetMethodID (class_ref, "haveFormat", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_haveFormat);
			} finally {
			}
		}

		static IntPtr id_maybeInitCodec;
		/// <summary>
		/// This void call has no connector and no threshold check, so it always invokes
		/// maybeInitCodec virtually on the Java object.
		/// </summary>
		[Register ("maybeInitCodec", "()V", "")]
		protected void MaybeInitCodec ()
		{
			if (id_maybeInitCodec == IntPtr.Zero)
				id_maybeInitCodec = JNIEnv.GetMethodID (class_ref, "maybeInitCodec", "()V");
			try {
				JNIEnv.CallVoidMethod (Handle, id_maybeInitCodec);
			} finally {
			}
		}

		static Delegate cb_maybeThrowError;
		static Delegate GetMaybeThrowErrorHandler ()
		{
			if (cb_maybeThrowError == null)
				cb_maybeThrowError = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_MaybeThrowError);
			return cb_maybeThrowError;
		}

		/// <summary>
		/// Forwards Java's maybeThrowError to the managed override. Any exception it raises
		/// propagates back through the wrapped delegate.
		/// </summary>
		static void n_MaybeThrowError (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaybeThrowError ();
		}

		static IntPtr id_maybeThrowError;
		[Register ("maybeThrowError", "()V", "GetMaybeThrowErrorHandler")]
		protected override void MaybeThrowError ()
		{
			if (id_maybeThrowError == IntPtr.Zero)
				id_maybeThrowError = JNIEnv.GetMethodID (class_ref, "maybeThrowError", "()V");
			try {

				// A managed subclass calling base.MaybeThrowError ends up here and runs this
				// class's Java implementation non-virtually, avoiding a loop back into
				// n_MaybeThrowError.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_maybeThrowError);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "maybeThrowError", "()V"));
			} finally {
			}
		}

		static Delegate cb_onInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_;
		static Delegate GetOnInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_Handler ()
		{
			if (cb_onInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_ == null)
				cb_onInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_);
			return cb_onInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_;
		}

		/// <summary>
		/// Wraps the MediaFormatHolder handle without taking ownership and forwards it to
		/// OnInputFormatChanged.
		/// </summary>
		static void n_OnInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.MediaFormatHolder p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaFormatHolder> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnInputFormatChanged (p0);
		}

		static IntPtr id_onInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_;

		static Delegate cb_onOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_;
		static Delegate GetOnOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_Handler ()
		{
			if (cb_onOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_ == null)
				cb_onOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_);
			return cb_onOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_;
		}

		/// <summary>
		/// p0 is ExoPlayer's own MediaFormat wrapper and p1 is the platform
		/// android.media.MediaFormat. They are different types and are wrapped separately.
		/// </summary>
		static void n_OnOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.MediaFormat p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaFormat> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaFormat p1 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnOutputFormatChanged (p0, p1);
		}

		static IntPtr id_onOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_;

		static Delegate cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ;
		static Delegate GetProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZHandler ()
		{
			if (cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ == null)
				cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, IntPtr, IntPtr, int, bool, bool>) n_ProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ);
			return cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ;
		}

		/// <summary>
		/// This callback is the only path into ProcessOutputBuffer. The MediaCodec, ByteBuffer and
		/// BufferInfo are wrapped with DoNotTransfer, so the Java caller keeps its references for
		/// the duration of the call.
		/// </summary>
		static bool n_ProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, int p5, bool p6)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec p2 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p3 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec.BufferInfo p4 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec.BufferInfo> (native_p4, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ProcessOutputBuffer (p0, p1, p2, p3, p4, p5, p6);
			return __ret;
		}

		static Delegate cb_releaseCodec;
		static Delegate GetReleaseCodecHandler ()
		{
			if (cb_releaseCodec == null)
				cb_releaseCodec = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ReleaseCodec);
			return cb_releaseCodec;
		}

		/// <summary>
		/// Forwards Java's releaseCodec to the managed ReleaseCodec, which takes no arguments.
		/// </summary>
		static void n_ReleaseCodec (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ReleaseCodec ();
		}

		static IntPtr id_releaseCodec;
		[Register ("releaseCodec", "()V", "GetReleaseCodecHandler")]
		protected virtual void ReleaseCodec ()
		{
			if (id_releaseCodec == IntPtr.Zero)
				id_releaseCodec = JNIEnv.GetMethodID (class_ref, "releaseCodec", "()V");
			try {

				// A subclass that overrides ReleaseCodec and calls the base version reaches this
				// class's Java releaseCodec through the non-virtual branch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_releaseCodec);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "releaseCodec", "()V"));
			} finally {
			}
		}

		static Delegate cb_seekTo_J;
		static Delegate GetSeekTo_JHandler ()
		{
			if (cb_seekTo_J == null)
				cb_seekTo_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SeekTo_J);
			return cb_seekTo_J;
		}

		/// <summary>
		/// Forwards the long argument to SeekTo on the managed peer.
		/// </summary>
		static void n_SeekTo_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SeekTo (p0);
		}

		static IntPtr id_seekTo_J;

		static Delegate cb_shouldInitCodec;
		static Delegate GetShouldInitCodecHandler ()
		{
			if (cb_shouldInitCodec == null)
				cb_shouldInitCodec = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldInitCodec);
			return cb_shouldInitCodec;
		}

		/// <summary>
		/// Returns the managed ShouldInitCodec result to Java as a JNI boolean.
		/// </summary>
		static bool n_ShouldInitCodec (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldInitCodec ();
		}

		static IntPtr id_shouldInitCodec;
		[Register ("shouldInitCodec", "()Z", "GetShouldInitCodecHandler")]
		protected virtual bool ShouldInitCodec ()
		{
			if (id_shouldInitCodec == IntPtr.Zero)
				id_shouldInitCodec = JNIEnv.GetMethodID (class_ref, "shouldInitCodec", "()Z");
			try {

				// Uses the same threshold split as the other virtual wrappers: a virtual call for
				// plain wrappers and a non-virtual call for managed subclasses.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_shouldInitCodec);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shouldInitCodec", "()Z"));
			} finally {
			}
		}

		[Register ("onOutputFormatChanged", "(Lcom/google/android/exoplayer/MediaFormat;Landroid/media/MediaFormat;)V", "GetOnOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_Handler")]
		protected virtual unsafe void OnOutputFormatChanged (global::Xamarin.Exoplayer.MediaFormat p0, global::Android.Media.MediaFormat p1)
		{
			if (id_onOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_ == IntPtr.Zero)
				id_onOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_ = JNIEnv.GetMethodID (class_ref, "onOutputFormatChanged", "(Lcom/google/android/exoplayer/MediaFormat;Landroid/media/MediaFormat;)V");
			// Both format objects go to Java by their existing handles in JValue. No local
			// references are created, which is why there is no try/finally here.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onOutputFormatChanged_Lcom_google_android_exoplayer_MediaFormat_Landroid_media_MediaFormat_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onOutputFormatChanged", "(Lcom/google/android/exoplayer/MediaFormat;Landroid/media/MediaFormat;)V"), new JValue (p0), new JValue (p1));
		}

		[Register ("onInputFormatChanged", "(Lcom/google/android/exoplayer/MediaFormatHolder;)V", "GetOnInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_Handler")]
		protected virtual unsafe void OnInputFormatChanged (global::Xamarin.Exoplayer.MediaFormatHolder p0)
		{
			if (id_onInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_ == IntPtr.Zero)
				id_onInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_ = JNIEnv.GetMethodID (class_ref, "onInputFormatChanged", "(Lcom/google/android/exoplayer/MediaFormatHolder;)V");
			// Passes the MediaFormatHolder by handle, with the same threshold dispatch and no
			// temporary references.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onInputFormatChanged_Lcom_google_android_exoplayer_MediaFormatHolder_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onInputFormatChanged", "(Lcom/google/android/exoplayer/MediaFormatHolder;)V"), new JValue (p0));
		}

		[Register ("handlesMimeType", "(Ljava/lang/String;)Z", "GetHandlesMimeType_Ljava_lang_String_Handler")]
		protected virtual unsafe bool HandlesMimeType (string p0)
		{
			if (id_handlesMimeType_Ljava_lang_String_ == IntPtr.Zero)
				id_handlesMimeType_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "handlesMimeType", "(Ljava/lang/String;)Z");
			// The managed string is copied into a Java string local reference, which must stay
			// valid until the Java call returns. It is deleted in finally on both dispatch paths.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_handlesMimeType_Ljava_lang_String_, new JValue (native_p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handlesMimeType", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("getDecoderInfo", "(Ljava/lang/String;Z)Lcom/google/android/exoplayer/DecoderInfo;", "GetGetDecoderInfo_Ljava_lang_String_ZHandler")]
		protected virtual unsafe global::Xamarin.Exoplayer.DecoderInfo GetDecoderInfo (string p0, bool p1)
		{
			if (id_getDecoderInfo_Ljava_lang_String_Z == IntPtr.Zero)
				id_getDecoderInfo_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "getDecoderInfo", "(Ljava/lang/String;Z)Lcom/google/android/exoplayer/DecoderInfo;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The returned local reference goes to GetObject with TransferLocalRef, so the
				// DecoderInfo wrapper owns it. The argument string is still deleted in finally
				// after the result has been wrapped.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.DecoderInfo> (JNIEnv.CallObjectMethod (Handle, id_getDecoderInfo_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.DecoderInfo> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDecoderInfo", "(Ljava/lang/String;Z)Lcom/google/android/exoplayer/DecoderInfo;"), new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("configureCodec", "(Landroid/media/MediaCodec;Ljava/lang/String;Landroid/media/MediaFormat;Landroid/media/MediaCrypto;)V", "GetConfigureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_Handler")]
		protected virtual unsafe void ConfigureCodec (global::Android.Media.MediaCodec p0, string p1, global::Android.Media.MediaFormat p2, global::Android.Media.MediaCrypto p3)
		{
			if (id_configureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_ == IntPtr.Zero)
				id_configureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_ = JNIEnv.GetMethodID (class_ref, "configureCodec", "(Landroid/media/MediaCodec;Ljava/lang/String;Landroid/media/MediaFormat;Landroid/media/MediaCrypto;)V");
			// Only the string argument p1 needs a temporary local reference. The codec, format and
			// crypto objects are passed by their existing handles.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_configureCodec_Landroid_media_MediaCodec_Ljava_lang_String_Landroid_media_MediaFormat_Landroid_media_MediaCrypto_, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "configureCodec", "(Landroid/media/MediaCodec;Ljava/lang/String;Landroid/media/MediaFormat;Landroid/media/MediaCrypto;)V"), new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		[Register ("canReconfigureCodec", "(Landroid/media/MediaCodec;ZLcom/google/android/exoplayer/MediaFormat;Lcom/google/android/exoplayer/MediaFormat;)Z", "GetCanReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_Handler")]
		protected virtual unsafe bool CanReconfigureCodec (global::Android.Media.MediaCodec p0, bool p1, global::Xamarin.Exoplayer.MediaFormat p2, global::Xamarin.Exoplayer.MediaFormat p3)
		{
			if (id_canReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_ == IntPtr.Zero)
				id_canReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_ = JNIEnv.GetMethodID (class_ref, "canReconfigureCodec", "(Landroid/media/MediaCodec;ZLcom/google/android/exoplayer/MediaFormat;Lcom/google/android/exoplayer/MediaFormat;)Z");
			// All four arguments, including the bool p1, go by value or by existing handle, so
			// this method needs no try/finally for cleanup.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_canReconfigureCodec_Landroid_media_MediaCodec_ZLcom_google_android_exoplayer_MediaFormat_Lcom_google_android_exoplayer_MediaFormat_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "canReconfigureCodec", "(Landroid/media/MediaCodec;ZLcom/google/android/exoplayer/MediaFormat;Lcom/google/android/exoplayer/MediaFormat;)Z"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
		}
	}
}
