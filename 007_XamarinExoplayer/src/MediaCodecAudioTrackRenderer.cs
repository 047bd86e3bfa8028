/*
 * Lets C# code create, call and subclass a Java audio renderer through JNI, and lets the Java side
 * call back into C#. C# calls go through method IDs cached in static fields and the
 * JNIEnv.Call*Method functions. They use a virtual call when the object is exactly this class and
 * a nonvirtual call against ThresholdClass when it is a C# subclass. Calls from Java into C#
 * overrides arrive at static n_ methods, which the runtime finds by the handler names in each
 * Register attribute; each one turns raw handles into managed wrappers and calls the virtual
 * member. IEventListenerInvoker works the other way round: it wraps a Java listener object so C#
 * can call its methods.
 */
using System;
using System.Text;
using Android.Runtime;
using Android.Content;
using Android.Media;
using Java.Lang;

namespace Xamarin.Exoplayer
{
	[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecAudioTrackRenderer", DoNotGenerateAcw=true)]
	public partial class MediaCodecAudioTrackRenderer
		: global::Xamarin.Exoplayer.MediaCodecTrackRenderer, IMediaClock
	{
		/// <summary>
		/// A message type to notify that the audio volume is updated.
		/// </summary>
		[global::Android.Runtime.Register ("MSG_SET_VOLUME")]
		public const int MsgSetVolume = 1;

		/// <summary>
		/// The Register attribute ties this interface to the Java listener interface and names
		/// IEventListenerInvoker as the type used when a Java listener object has to be seen from
		/// C#. A C# implementation must handle the two audio-track errors declared here as well as
		/// the callbacks inherited from MediaCodecTrackRenderer.IEventListener.
		/// </summary>
		[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener", "", "Xamarin.Exoplayer.MediaCodecAudioTrackRenderer/IEventListenerInvoker")]
		public interface IEventListener : MediaCodecTrackRenderer.IEventListener
		{
			/// <summary>
			/// Invoked when the audio track fails to initialize.
			/// </summary>
			/// <param name="p0">
			/// The corresponding exception.
			/// </param>
			[global::Android.Runtime.Register ("onAudioTrackInitializationError", "(Lcom/google/android/exoplayer/audio/AudioTrack$InitializationException;)V", "GetOnAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_Handler:Xamarin.Exoplayer.MediaCodecAudioTrackRenderer/IEventListenerInvoker, XamarinExoPlayer")]
			void OnAudioTrackInitializationError (global::Xamarin.Exoplayer.Audio.AudioTrack.InitializationException p0);

			/// <summary>
			/// Invoked when an error occurs writing data to the audio track.
			/// </summary>
			/// <param name="p0">
			/// The corresponding exception.
			/// </param>
			[global::Android.Runtime.Register ("onAudioTrackWriteError", "(Lcom/google/android/exoplayer/audio/AudioTrack$WriteException;)V", "GetOnAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_Handler:Xamarin.Exoplayer.MediaCodecAudioTrackRenderer/IEventListenerInvoker, XamarinExoPlayer")]
			void OnAudioTrackWriteError(Xamarin.Exoplayer.Audio.AudioTrack.WriteException p0);
		}

		[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener", DoNotGenerateAcw=true)]
		internal partial class IEventListenerInvoker : global::Java.Lang.Object, IEventListener
		{

			/// <summary>
			/// Looked up once, when the type is initialized, and shared by every invoker; Validate
			/// uses it only to test whether an incoming handle's object implements the Java
			/// listener interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener");

			/// <summary>
			/// Global reference to the runtime class of the wrapped Java object, taken in the
			/// constructor. Method IDs for the outgoing calls are resolved against this class, and
			/// Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns a managed wrapper for a Java listener handle; transfer tells the runtime
			/// whether the wrapper takes over the given JNI reference or leaves it with the caller.
			/// </summary>
			public static global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the constructor's base-call argument, so a handle whose object does not
			/// implement the Java listener is rejected with an InvalidCastException before the
			/// wrapper holds it, instead of failing later at a method call.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.MediaCodecAudioTrackRenderer.EventListener"));
				return handle;
			}

			/// <summary>
			/// Releases the class reference before the base wrapper lets go of the object handle.
			/// Resetting the field to zero means a second Dispose skips DeleteGlobalRef instead of
			/// freeing the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The handle passes through Validate first, and only then does the base constructor
			/// store it, so Handle below is known to refer to a listener object.
			/// </summary>
			public IEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only for the current JNI
				// call frame. It is promoted to a global reference so it can be kept in class_ref,
				// and the local reference is deleted at once so it does not take up a slot in the
				// local reference table.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Supplies the Java class held by this invoker instance, so base-class lookups resolve
			/// against the wrapped object's real class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			/// <summary>
			/// Reports the invoker type, so the runtime treats this wrapper as the listener
			/// interface's invoker and not as some subclass.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (IEventListenerInvoker); }
			}

			/// <summary>
			/// Cached delegate for the Java-to-C# path of onAudioTrackInitializationError. It is
			/// static, so one delegate serves every instance, and it stays null until the runtime
			/// first asks for it.
			/// </summary>
			static Delegate cb_onAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_;
			#pragma warning disable 0169
			/// <summary>
			/// The runtime calls this by the name given in the interface method's Register
			/// attribute when it binds the Java native method to managed code. The delegate is
			/// built on the first call and reused after that.
			/// </summary>
			static Delegate GetOnAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_Handler ()
			{
				if (cb_onAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_ == null)
					cb_onAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_);
				return cb_onAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_;
			}

			/// <summary>
			/// Entry point when Java calls the listener. Both handles belong to the JNI caller's
			/// frame, so they are wrapped with DoNotTransfer and this code takes no ownership. The
			/// call then goes to the managed implementation's method.
			/// </summary>
			static void n_OnAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.Audio.AudioTrack.InitializationException p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Audio.AudioTrack.InitializationException> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnAudioTrackInitializationError (p0);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Java method ID for the C#-to-Java call. It is zero until
			/// OnAudioTrackInitializationError first runs and is then reused for this instance.
			/// </summary>
			IntPtr id_onAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_;

			/// <summary>
			/// Cached delegate for the Java-to-C# path of onAudioTrackWriteError. It is created
			/// lazily the same way as the initialization-error delegate above.
			/// </summary>
			static Delegate cb_onAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_;
			#pragma warning disable 0169
			static Delegate GetOnAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_Handler ()
			{
				if (cb_onAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_ == null)
					cb_onAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_);
				return cb_onAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_;
			}

			/// <summary>
			/// Wraps the receiving listener and the write exception without taking ownership of
			/// either handle, then forwards the exception to the managed OnAudioTrackWriteError.
			/// </summary>
			static void n_OnAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.Audio.AudioTrack.WriteException p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Audio.AudioTrack.WriteException> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnAudioTrackWriteError (p0);
			}
			#pragma warning restore 0169

			IntPtr id_onAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_;

			/// <summary>
			/// Delegate for onCryptoError, which this interface inherits from the base listener
			/// rather than declaring itself.
			/// </summary>
			static Delegate cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_;
			#pragma warning disable 0169
			static Delegate GetOnCryptoError_Landroid_media_MediaCodec_CryptoException_Handler ()
			{
				if (cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_ == null)
					cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCryptoError_Landroid_media_MediaCodec_CryptoException_);
				return cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_;
			}

			/// <summary>
			/// The cast to MediaCodecTrackRenderer.IEventListener picks the inherited interface
			/// member explicitly, because OnCryptoError is declared there and not on this
			/// interface.
			/// </summary>
			static void n_OnCryptoError_Landroid_media_MediaCodec_CryptoException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Media.MediaCodec.CryptoException p0 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec.CryptoException> (native_p0, JniHandleOwnership.DoNotTransfer);
				((global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener) __this).OnCryptoError (p0);
			}
			#pragma warning restore 0169

			IntPtr id_onCryptoError_Landroid_media_MediaCodec_CryptoException_;

			/// <summary>
			/// Delegate for the inherited onDecoderInitializationError callback. It is built on
			/// first request and kept for later registrations.
			/// </summary>
			static Delegate cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_;
			#pragma warning disable 0169
			static Delegate GetOnDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_Handler ()
			{
				if (cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ == null)
					cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_);
				return cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_;
			}

			/// <summary>
			/// Wraps the decoder-initialization exception handle and forwards it through the base
			/// listener interface. The handles stay owned by the Java caller.
			/// </summary>
			static void n_OnDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException> (native_p0, JniHandleOwnership.DoNotTransfer);
				((global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener) __this).OnDecoderInitializationError (p0);
			}
			#pragma warning restore 0169

			IntPtr id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_;

			/// <summary>
			/// Delegate for onDecoderInitialized. The J characters in the name stand for the two
			/// Java long parameters, which is why the Action type has two long arguments after the
			/// three pointers.
			/// </summary>
			static Delegate cb_onDecoderInitialized_Ljava_lang_String_JJ;
			#pragma warning disable 0169
			static Delegate GetOnDecoderInitialized_Ljava_lang_String_JJHandler ()
			{
				if (cb_onDecoderInitialized_Ljava_lang_String_JJ == null)
					cb_onDecoderInitialized_Ljava_lang_String_JJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, long>) n_OnDecoderInitialized_Ljava_lang_String_JJ);
				return cb_onDecoderInitialized_Ljava_lang_String_JJ;
			}

			/// <summary>
			/// JNIEnv.GetString copies the Java string into a managed string. The two longs are JNI
			/// primitives, so they pass through unchanged to the managed OnDecoderInitialized.
			/// </summary>
			static void n_OnDecoderInitialized_Ljava_lang_String_JJ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, long p2)
			{
				global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				((global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener) __this).OnDecoderInitialized (p0, p1, p2);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per instance for OnDecoderInitialized; it is resolved against
			/// class_ref on first use.
			/// </summary>
			IntPtr id_onDecoderInitialized_Ljava_lang_String_JJ;

			/// <summary>
			/// C#-to-Java direction: calls onDecoderInitialized on the wrapped Java listener. The
			/// string argument needs a new Java string, so this call makes and frees its own local
			/// reference.
			/// </summary>
			public unsafe void OnDecoderInitialized (string p0, long p1, long p2)
			{
				if (id_onDecoderInitialized_Ljava_lang_String_JJ == IntPtr.Zero)
					id_onDecoderInitialized_Ljava_lang_String_JJ = JNIEnv.GetMethodID (class_ref, "onDecoderInitialized", "(Ljava/lang/String;JJ)V");
				// Creates a local Java string reference for the call. The finally block deletes
				// it, so it is released even if the Java method throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JNIEnv.CallVoidMethod (Handle, id_onDecoderInitialized_Ljava_lang_String_JJ, new JValue (native_p0), new JValue (p1), new JValue (p2));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Object arguments are passed through JValue using the wrapper's existing handle. No
			/// new reference is created here, so nothing has to be freed after the call.
			/// </summary>
			public unsafe void OnDecoderInitializationError (global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException p0)
			{
				if (id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ == IntPtr.Zero)
					id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ = JNIEnv.GetMethodID (class_ref, "onDecoderInitializationError", "(Lcom/google/android/exoplayer/MediaCodecTrackRenderer$DecoderInitializationException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_, new JValue (p0));
			}

			/// <summary>
			/// Forwards the crypto exception to the Java listener. The method ID is resolved
			/// against the listener's runtime class the first time this runs.
			/// </summary>
			public unsafe void OnCryptoError (global::Android.Media.MediaCodec.CryptoException p0)
			{
				if (id_onCryptoError_Landroid_media_MediaCodec_CryptoException_ == IntPtr.Zero)
					id_onCryptoError_Landroid_media_MediaCodec_CryptoException_ = JNIEnv.GetMethodID (class_ref, "onCryptoError", "(Landroid/media/MediaCodec$CryptoException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onCryptoError_Landroid_media_MediaCodec_CryptoException_, new JValue (p0));
			}

			/// <summary>
			/// Passes the write exception to the Java listener's onAudioTrackWriteError, looking up
			/// and caching the method ID on first use.
			/// </summary>
			public unsafe void OnAudioTrackWriteError (global::Xamarin.Exoplayer.Audio.AudioTrack.WriteException p0)
			{
				if (id_onAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_ == IntPtr.Zero)
					id_onAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_ = JNIEnv.GetMethodID (class_ref, "onAudioTrackWriteError", "(Lcom/google/android/exoplayer/audio/AudioTrack$WriteException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onAudioTrackWriteError_Lcom_google_android_exoplayer_audio_AudioTrack_WriteException_, new JValue (p0));
			}

			/// <summary>
			/// Same pattern for onAudioTrackInitializationError: resolve the ID once per invoker,
			/// then make a void call with the exception's handle.
			/// </summary>
			public unsafe void OnAudioTrackInitializationError (global::Xamarin.Exoplayer.Audio.AudioTrack.InitializationException p0)
			{
				if (id_onAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_ == IntPtr.Zero)
					id_onAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_ = JNIEnv.GetMethodID (class_ref, "onAudioTrackInitializationError", "(Lcom/google/android/exoplayer/audio/AudioTrack$InitializationException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onAudioTrackInitializationError_Lcom_google_android_exoplayer_audio_AudioTrack_InitializationException_, new JValue (p0));
			}
		}

		/// <summary>
		/// Holds the Java class reference once it has been found; FindClass gets this field by ref,
		/// so the lookup result is kept here for later reads of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// The Java class of the renderer. Every cached method and constructor ID in this class is
		/// resolved against it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecAudioTrackRenderer", ref java_class_handle);
			}
		}

		/// <summary>
		/// Part of the dispatch rule used by every wrapped method below. When the runtime type is a
		/// C# subclass, calls go nonvirtually to this Java class's implementation rather than
		/// through virtual dispatch, which would return to the managed override and could loop.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each wrapped method: equal means the object is exactly this
		/// class, so a normal virtual Java call is safe.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (MediaCodecAudioTrackRenderer); }
		}

		/// <summary>
		/// Used by the runtime to wrap a renderer that already exists in Java; transfer says
		/// whether the wrapper owns the given reference.
		/// </summary>
		protected MediaCodecAudioTrackRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID for the five-argument form; zero until the first exact-type
		/// construction resolves it.
		/// </summary>
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZLandroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecAudioTrackRenderer_EventListener_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecAudioTrackRenderer']/constructor[@name='MediaCodecAudioTrackRenderer' and count(parameter)=5 and parameter[1][@type='com.google.android.exoplayer.SampleSource'] and parameter[2][@type='com.google.android.exoplayer.drm.DrmSessionManager'] and parameter[3][@type='boolean'] and parameter[4][@type='android.os.Handler'] and parameter[5][@type='com.google.android.exoplayer.MediaCodecAudioTrackRenderer.EventListener']]"
		[Register (".ctor", "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;ZLandroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener;)V", "")]
		public unsafe MediaCodecAudioTrackRenderer (global::Xamarin.Exoplayer.ISampleSource p0, global::Xamarin.Exoplayer.Drm.IDrmSessionManager p1, bool p2, global::Android.OS.Handler p3, global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener p4)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the object was already bound to a Java instance during base
			// construction, so creating a second Java object would leave the first one orphaned.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Arguments live on the stack only for the duration of this constructor; both
				// creation paths read them before returning.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The bool becomes a JNI boolean, matching the Z in the constructor signature.
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				// For a C# subclass, StartCreateInstance receives the managed type, so the Java
				// object created belongs to that subclass's Java class, and its overridden methods
				// route back to C#.
				if (GetType () != typeof (MediaCodecAudioTrackRenderer)) {
					// The JNI reference is bound to this wrapper with TransferLocalRef before
					// FinishCreateInstance runs the Java constructor. If that constructor calls
					// overridable methods, the managed object can already be found.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;ZLandroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;ZLandroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener;)V", __args);
					return;
				}

				// Exact-type path: the constructor ID is looked up once and cached in the static
				// field, then allocation and the constructor call happen in two steps, as on the
				// subclass path.
				if (id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZLandroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecAudioTrackRenderer_EventListener_ == IntPtr.Zero)
					id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZLandroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecAudioTrackRenderer_EventListener_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;ZLandroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZLandroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecAudioTrackRenderer_EventListener_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZLandroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecAudioTrackRenderer_EventListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Constructor ID for the form that takes a sample source, a Handler and a listener but no
		/// DRM session manager or boolean.
		/// </summary>
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_Landroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecAudioTrackRenderer_EventListener_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecAudioTrackRenderer']/constructor[@name='MediaCodecAudioTrackRenderer' and count(parameter)=3 and parameter[1][@type='com.google.android.exoplayer.SampleSource'] and parameter[2][@type='android.os.Handler'] and parameter[3][@type='com.google.android.exoplayer.MediaCodecAudioTrackRenderer.EventListener']]"
		[Register (".ctor", "(Lcom/google/android/exoplayer/SampleSource;Landroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener;)V", "")]
		public unsafe MediaCodecAudioTrackRenderer (global::Xamarin.Exoplayer.ISampleSource p0, global::Android.OS.Handler p1, global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer.IEventListener p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the handle is already set, as in the other constructors.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// The subclass path builds the object from the signature string; only the
				// exact-type path below uses the cached constructor ID.
				if (GetType () != typeof (MediaCodecAudioTrackRenderer)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/google/android/exoplayer/SampleSource;Landroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/google/android/exoplayer/SampleSource;Landroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener;)V", __args);
					return;
				}

				if (id_ctor_Lcom_google_android_exoplayer_SampleSource_Landroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecAudioTrackRenderer_EventListener_ == IntPtr.Zero)
					id_ctor_Lcom_google_android_exoplayer_SampleSource_Landroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecAudioTrackRenderer_EventListener_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/android/exoplayer/SampleSource;Landroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecAudioTrackRenderer$EventListener;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_Landroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecAudioTrackRenderer_EventListener_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_Landroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecAudioTrackRenderer_EventListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Constructor ID for the form that takes a sample source, a DRM session manager and a
		/// boolean, with no Handler or listener.
		/// </summary>
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_Z;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecAudioTrackRenderer']/constructor[@name='MediaCodecAudioTrackRenderer' and count(parameter)=3 and parameter[1][@type='com.google.android.exoplayer.SampleSource'] and parameter[2][@type='com.google.android.exoplayer.drm.DrmSessionManager'] and parameter[3][@type='boolean']]"
		[Register (".ctor", "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;Z)V", "")]
		public unsafe MediaCodecAudioTrackRenderer (global::Xamarin.Exoplayer.ISampleSource p0, global::Xamarin.Exoplayer.Drm.IDrmSessionManager p1, bool p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// A subclass gets its own Java object type here, so Java-side overrides reach the
				// C# subclass.
				if (GetType () != typeof (MediaCodecAudioTrackRenderer)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;Z)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;Z)V", __args);
					return;
				}

				if (id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_Z == IntPtr.Zero)
					id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_Z = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;Z)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_Z, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_Z, __args);
			} finally {
			}
		}

		/// <summary>
		/// Constructor ID for the one-argument form, which takes only the sample source.
		/// </summary>
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecAudioTrackRenderer']/constructor[@name='MediaCodecAudioTrackRenderer' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.SampleSource']]"
		[Register (".ctor", "(Lcom/google/android/exoplayer/SampleSource;)V", "")]
		public unsafe MediaCodecAudioTrackRenderer (global::Xamarin.Exoplayer.ISampleSource p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// With one argument the two paths differ only in how the Java object is created:
				// by managed type for subclasses, or by cached constructor ID for this exact
				// class.
				if (GetType () != typeof (MediaCodecAudioTrackRenderer)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/google/android/exoplayer/SampleSource;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/google/android/exoplayer/SampleSource;)V", __args);
					return;
				}

				if (id_ctor_Lcom_google_android_exoplayer_SampleSource_ == IntPtr.Zero)
					id_ctor_Lcom_google_android_exoplayer_SampleSource_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/android/exoplayer/SampleSource;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate through which Java reaches a C# override of getPositionUs. It is built lazily
		/// by GetGetPositionUsHandler.
		/// </summary>
		static Delegate cb_getPositionUs;
		#pragma warning disable 0169
		static Delegate GetGetPositionUsHandler ()
		{
			if (cb_getPositionUs == null)
				cb_getPositionUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetPositionUs);
			return cb_getPositionUs;
		}

		/// <summary>
		/// Called from Java with the receiver's handle. Reading the virtual PositionUs lets a C#
		/// subclass's override supply the long value that is returned to Java.
		/// </summary>
		static long n_GetPositionUs (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PositionUs;
		}
		#pragma warning restore 0169

		static IntPtr id_getPositionUs;
		/// <summary>
		/// Position reported by the Java renderer as a long. The property is virtual, so a subclass
		/// can replace it; Java then reaches that replacement through n_GetPositionUs.
		/// </summary>
		public virtual unsafe long PositionUs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecAudioTrackRenderer']/method[@name='getPositionUs' and count(parameter)=0]"
			[Register ("getPositionUs", "()J", "GetGetPositionUsHandler")]
			get {
				// The ID is resolved once against this class and is used only on the exact-type
				// path.
				if (id_getPositionUs == IntPtr.Zero)
					id_getPositionUs = JNIEnv.GetMethodID (class_ref, "getPositionUs", "()J");
				try {

					// On the subclass path the ID is looked up on every call, against
					// ThresholdClass, and called nonvirtually, so the Java implementation runs
					// instead of the managed override.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getPositionUs);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPositionUs", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate used when Java calls handleDiscontinuity on a C# subclass.
		/// </summary>
		static Delegate cb_handleDiscontinuity;
		#pragma warning disable 0169
		static Delegate GetHandleDiscontinuityHandler ()
		{
			if (cb_handleDiscontinuity == null)
				cb_handleDiscontinuity = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleDiscontinuity);
			return cb_handleDiscontinuity;
		}

		/// <summary>
		/// Resolves the managed renderer for the Java receiver and calls the virtual
		/// HandleDiscontinuity, so a C# override runs.
		/// </summary>
		static void n_HandleDiscontinuity (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleDiscontinuity ();
		}
		#pragma warning restore 0169

		static IntPtr id_handleDiscontinuity;
		/// <summary>
		/// Protected and virtual, so subclasses can override it; calling base from an override goes
		/// through the nonvirtual branch and reaches the Java implementation.
		/// </summary>
		[Register ("handleDiscontinuity", "()V", "GetHandleDiscontinuityHandler")]
		protected virtual unsafe void HandleDiscontinuity ()
		{
			if (id_handleDiscontinuity == IntPtr.Zero)
				id_handleDiscontinuity = JNIEnv.GetMethodID (class_ref, "handleDiscontinuity", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleDiscontinuity);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleDiscontinuity", "()V"));
			} finally {
			}
		}

		static Delegate cb_onAudioSessionId_I;
		#pragma warning disable 0169
		static Delegate GetOnAudioSessionId_IHandler ()
		{
			if (cb_onAudioSessionId_I == null)
				cb_onAudioSessionId_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnAudioSessionId_I);
			return cb_onAudioSessionId_I;
		}

		/// <summary>
		/// The session ID arrives as a JNI int and is passed straight to the virtual
		/// OnAudioSessionId.
		/// </summary>
		static void n_OnAudioSessionId_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnAudioSessionId (p0);
		}
		#pragma warning restore 0169

		static IntPtr id_onAudioSessionId_I;

		/// <summary>
		/// Delegate for processOutputBuffer. Its Func type lists the JNI parameters in order
		/// (environment, receiver, two longs, three object handles, an int and a bool), and the
		/// final bool is the return type.
		/// </summary>
		static Delegate cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ;
		#pragma warning disable 0169
		static Delegate GetProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZHandler ()
		{
			if (cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ == null)
				cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, IntPtr, IntPtr, int, bool, bool>) n_ProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ);
			return cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ;
		}

		/// <summary>
		/// The three object handles are wrapped without ownership, because they belong to the Java
		/// caller.
		/// </summary>
		static bool n_ProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, int p5, bool p6)
		{
			global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecAudioTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec p2 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p3 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec.BufferInfo p4 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec.BufferInfo> (native_p4, JniHandleOwnership.DoNotTransfer);
			// The boolean from the managed ProcessOutputBuffer is returned to Java as the native
			// method's result.
			bool __ret = __this.ProcessOutputBuffer (p0, p1, p2, p3, p4, p5, p6);
			return __ret;
		}
		#pragma warning restore 0169

		static IntPtr id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ;

		/// <summary>
		/// Method ID for seekTo, shared by all instances once resolved.
		/// </summary>
		static IntPtr id_seekTo_J;
		[Register ("seekTo", "(J)V", "GetSeekTo_JHandler")]
		protected override unsafe void SeekTo (long p0)
		{
			if (id_seekTo_J == IntPtr.Zero)
				id_seekTo_J = JNIEnv.GetMethodID (class_ref, "seekTo", "(J)V");
			// SeekTo overrides the base renderer's member, and like the others it dispatches
			// virtually only for the exact type.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_seekTo_J, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "seekTo", "(J)V"), new JValue (p0));
		}

		/// <summary>
		/// Method ID for doSomeWork, whose signature takes two longs and returns nothing.
		/// </summary>
		static IntPtr id_doSomeWork_JJ;
		[Register ("doSomeWork", "(JJ)V", "GetDoSomeWork_JJHandler")]
		protected override unsafe void DoSomeWork (long p0, long p1)
		{
			if (id_doSomeWork_JJ == IntPtr.Zero)
				id_doSomeWork_JJ = JNIEnv.GetMethodID (class_ref, "doSomeWork", "(JJ)V");
			// Both long arguments are wrapped in JValue in the same order as the Java signature
			// (JJ).
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_doSomeWork_JJ, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doSomeWork", "(JJ)V"), new JValue (p0), new JValue (p1));
		}

		static IntPtr id_doPrepare_J;
		[Register ("doPrepare", "(J)I", "GetDoPrepare_JHandler")]
		protected override unsafe int DoPrepare (long p0)
		{
			if (id_doPrepare_J == IntPtr.Zero)
				id_doPrepare_J = JNIEnv.GetMethodID (class_ref, "doPrepare", "(J)I");
			// The int result from Java is returned directly, on both the virtual and the
			// nonvirtual branch.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_doPrepare_J, new JValue (p0));
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doPrepare", "(J)I"), new JValue (p0));
		}

		/// <summary>
		/// C#-side override of processOutputBuffer. Subclasses can override it in turn, and Java
		/// reaches those overrides through the handler named in this attribute.
		/// </summary>
		[Register ("processOutputBuffer", "(JJLandroid/media/MediaCodec;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;IZ)Z", "GetProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZHandler")]
		protected override unsafe bool ProcessOutputBuffer (long p0, long p1, global::Android.Media.MediaCodec p2, global::Java.Nio.ByteBuffer p3, global::Android.Media.MediaCodec.BufferInfo p4, int p5, bool p6)
		{
			if (id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ == IntPtr.Zero)
				id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ = JNIEnv.GetMethodID (class_ref, "processOutputBuffer", "(JJLandroid/media/MediaCodec;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;IZ)Z");
			// All seven arguments are passed as JValue in Java signature order. The decoder,
			// buffer and info objects travel as their existing handles, and the result comes back
			// as a JNI boolean.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "processOutputBuffer", "(JJLandroid/media/MediaCodec;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;IZ)Z"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
		}

		/// <summary>
		/// Overridable notification carrying an int session ID; subclasses that override it and
		/// call base reach the Java implementation through the nonvirtual branch.
		/// </summary>
		[Register ("onAudioSessionId", "(I)V", "GetOnAudioSessionId_IHandler")]
		protected virtual unsafe void OnAudioSessionId (int p0)
		{
			if (id_onAudioSessionId_I == IntPtr.Zero)
				id_onAudioSessionId_I = JNIEnv.GetMethodID (class_ref, "onAudioSessionId", "(I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onAudioSessionId_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onAudioSessionId", "(I)V"), new JValue (p0));
		}
	}
}
