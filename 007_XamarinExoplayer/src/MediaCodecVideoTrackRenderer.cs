/*
 * Exposes the Java class com/google/android/exoplayer/MediaCodecVideoTrackRenderer to C# through
 * JNI. Each managed member looks up its Java method ID on first use, keeps it in a static field,
 * and calls the Java object behind Handle. Calls also run the other way: the static n_ methods are
 * entry points that Java invokes. They turn raw handles into managed peers and call the virtual C#
 * member. Overridable members compare GetType() with ThresholdType to pick a virtual or nonvirtual
 * JNI call. Two nested invoker classes wrap any Java object that implements the EventListener or
 * FrameReleaseTimeHelper interface.
 */
using Android.Runtime;
using System;
using Android.Media;
using Java.Nio;
using Android.Views;

namespace Xamarin.Exoplayer
{
	[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecVideoTrackRenderer", DoNotGenerateAcw=true)]
	public partial class MediaCodecVideoTrackRenderer : MediaCodecTrackRenderer
	{

		// member MSG_SET_SURFACE
		[global::Android.Runtime.RegisterAttribute ("MSG_SET_SURFACE")]
		public new const int MsgSetSurface = (int)1;

		/// <summary>
		/// Cache slot for the Java class reference. It starts as IntPtr.Zero, and JNIEnv.FindClass
		/// fills it through the ref argument in class_ref, so the class is resolved only once per
		/// process.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Java constructor method IDs, one per constructor signature. Each stays IntPtr.Zero until
		/// a constructor looks it up.
		/// </summary>
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZIJLcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_FrameReleaseTimeHelper_Landroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_EventListener_I;
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_IJLandroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_EventListener_I;
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZIJ;
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_I;
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZI;
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_IJ;

		/// <summary>
		/// Resolves the Java class on first access and returns the cached handle after that. Every
		/// method-ID lookup in this class is made against it, so the IDs stay valid for every
		/// instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecVideoTrackRenderer", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose implementations the nonvirtual calls below target when a managed
		/// subclass calls into this type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each overridable member. Equality means the object is exactly
		/// this wrapper type, so a plain virtual JNI call is used.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (MediaCodecVideoTrackRenderer); }
		}

		/// <summary>
		/// Builds a managed peer around an existing Java object instead of creating a new one. The
		/// transfer value decides whether the peer takes over the given reference or leaves it with
		/// the caller.
		/// </summary>
		protected MediaCodecVideoTrackRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java renderer with the nine-argument constructor and binds it to this
		/// peer. All nine arguments travel as one JValue array in declaration order, matching the
		/// JNI signature character by character.
		/// </summary>
		[Register (".ctor", "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;ZIJLcom/google/android/exoplayer/MediaCodecVideoTrackRenderer$FrameReleaseTimeHelper;Landroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecVideoTrackRenderer$EventListener;I)V", "")]
		public unsafe MediaCodecVideoTrackRenderer (global::Xamarin.Exoplayer.ISampleSource p0, global::Xamarin.Exoplayer.Drm.IDrmSessionManager p1, bool p2, int p3, long p4, global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IFrameReleaseTimeHelper p5, global::Android.OS.Handler p6, global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener p7, int p8)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle here means this peer already has a Java object attached. Creating a
			// second Java instance would orphan it, so the constructor stops.
			if (Handle != IntPtr.Zero)
				return;

			// Stack storage for the nine JNI arguments. It lives only for this constructor call,
			// and both creation paths below pass it twice: once to Start and once to
			// FinishCreateInstance.
			JValue* __args = stackalloc JValue [9];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// p4 is a long and matches the J in the signature. Passing an int here would shift
			// every later argument, because the slots must line up with "ZIJ...".
			__args [4] = new JValue (p4);
			__args [5] = new JValue (p5);
			__args [6] = new JValue (p6);
			__args [7] = new JValue (p7);
			__args [8] = new JValue (p8);
			// A managed subclass has its own Java class, so the object is created from GetType()
			// rather than class_ref. Otherwise Java would create a plain renderer that knows
			// nothing about the subclass's overrides.
			if (GetType () != typeof (MediaCodecVideoTrackRenderer)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;ZIJLcom/google/android/exoplayer/MediaCodecVideoTrackRenderer$FrameReleaseTimeHelper;Landroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecVideoTrackRenderer$EventListener;I)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// StartCreateInstance only allocates the object. FinishCreateInstance then runs
				// the Java constructor with the same signature and arguments, so both calls must
				// stay paired and in this order.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;ZIJLcom/google/android/exoplayer/MediaCodecVideoTrackRenderer$FrameReleaseTimeHelper;Landroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecVideoTrackRenderer$EventListener;I)V", __args);
				return;
			}

			// Looked up once and reused by every later construction of this exact type.
			if (id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZIJLcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_FrameReleaseTimeHelper_Landroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_EventListener_I == IntPtr.Zero)
				id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZIJLcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_FrameReleaseTimeHelper_Landroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_EventListener_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/drm/DrmSessionManager;ZIJLcom/google/android/exoplayer/MediaCodecVideoTrackRenderer$FrameReleaseTimeHelper;Landroid/os/Handler;Lcom/google/android/exoplayer/MediaCodecVideoTrackRenderer$EventListener;I)V");
			// TransferLocalRef hands the JNI local reference to the peer, which takes ownership of
			// it. Nothing else here should delete it.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZIJLcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_FrameReleaseTimeHelper_Landroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_EventListener_I, __args),
					JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object just allocated. Until this call returns, the
			// Java fields are not initialized.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_drm_DrmSessionManager_ZIJLcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_FrameReleaseTimeHelper_Landroid_os_Handler_Lcom_google_android_exoplayer_MediaCodecVideoTrackRenderer_EventListener_I, __args);
		}

		/// <summary>
		/// Lazily created callback delegate and Java method ID for dropOutputBuffer. The delegate
		/// is built once and then shared by every instance.
		/// </summary>
		static Delegate cb_dropOutputBuffer_Landroid_media_MediaCodec_I;
		static IntPtr id_dropOutputBuffer_Landroid_media_MediaCodec_I;
		/// <summary>
		/// Returns the marshalling delegate that the runtime binds to Java's dropOutputBuffer when
		/// a managed subclass overrides DropOutputBuffer. The cast fixes the native shape: JNI env,
		/// this, codec handle, int.
		/// </summary>
		static Delegate GetDropOutputBuffer_Landroid_media_MediaCodec_IHandler ()
		{
			if (cb_dropOutputBuffer_Landroid_media_MediaCodec_I == null)
				cb_dropOutputBuffer_Landroid_media_MediaCodec_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_DropOutputBuffer_Landroid_media_MediaCodec_I);
			return cb_dropOutputBuffer_Landroid_media_MediaCodec_I;
		}

		/// <summary>
		/// Java calls this entry point instead of its own dropOutputBuffer. It finds the managed
		/// peer and forwards to the virtual DropOutputBuffer, so any C# override runs.
		/// </summary>
		static void n_DropOutputBuffer_Landroid_media_MediaCodec_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			// DoNotTransfer: the handles belong to the JNI call frame, so the lookup must not take
			// ownership of them or release them.
			global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec p0 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DropOutputBuffer (p0, p1);
		}

		static IntPtr id_haveRenderedFirstFrame;
		/// <summary>
		/// Reads a boolean from Java with no managed override point. Because the member is not
		/// virtual, it always uses a normal virtual JNI call, and a Java subclass's override of
		/// haveRenderedFirstFrame is honoured.
		/// </summary>
		[Register ("haveRenderedFirstFrame", "()Z", "")]
		protected bool HaveRenderedFirstFrame ()
		{
			if (id_haveRenderedFirstFrame == IntPtr.Zero)
				id_haveRenderedFirstFrame = JNIEnv.GetMethodID (class_ref, "haveRenderedFirstFrame", "()Z");
			try {
				// "()Z" means no arguments and a boolean result. JNIEnv.CallBooleanMethod converts
				// the jboolean to a C# bool.
				return JNIEnv.CallBooleanMethod  (Handle, id_haveRenderedFirstFrame);
			} finally {
			}
		}

		/// <summary>
		/// Shared delegate for the onDisabled callback, created on the first request.
		/// </summary>
		static Delegate cb_onDisabled;
		static Delegate GetOnDisabledHandler ()
		{
			if (cb_onDisabled == null)
				cb_onDisabled = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDisabled);
			return cb_onDisabled;
		}

		/// <summary>
		/// Java-to-managed entry for onDisabled. It resolves the peer and calls the virtual
		/// OnDisabled, so a C# override runs in place of the Java method.
		/// </summary>
		static void n_OnDisabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDisabled ();
		}

		static IntPtr id_onDisabled;
		/// <summary>
		/// Calls Java's onDisabled. The Register attribute names GetOnDisabledHandler, so a C#
		/// override is wired to Java through n_OnDisabled.
		/// </summary>
		[Register ("onDisabled", "()V", "GetOnDisabledHandler")]
		public virtual void OnDisabled ()
		{
			if (id_onDisabled == IntPtr.Zero)
				id_onDisabled = JNIEnv.GetMethodID (class_ref, "onDisabled", "()V");
			try {

				// Suppose a subclass named MyRenderer overrides OnDisabled and calls
				// base.OnDisabled(). GetType() is MyRenderer, not ThresholdType, so a nonvirtual
				// call runs this class's Java body. A virtual call would go back through
				// n_OnDisabled into the override and recurse without end.
				if (this.GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onDisabled);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDisabled", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate and method ID for processOutputBuffer. The ID is shared with the
		/// ProcessOutputBuffer override further down.
		/// </summary>
		static Delegate cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ;
		static IntPtr id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ;
		/// <summary>
		/// The delegate's shape mirrors "(JJ...IZ)Z": env, this, two longs, three object handles,
		/// an int, a bool, and a bool result.
		/// </summary>
		static Delegate GetProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZHandler ()
		{
			if (cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ == null)
				cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, IntPtr, IntPtr, int, bool, bool>) n_ProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ);
			return cb_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ;
		}

		/// <summary>
		/// Java's processOutputBuffer comes here when a managed subclass overrides it. The three
		/// object handles are wrapped as peers without taking ownership, then the C# result is
		/// returned to Java.
		/// </summary>
		static bool n_ProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, int p5, bool p6)
		{
			global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec p2 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p3 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec.BufferInfo p4 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec.BufferInfo> (native_p4, JniHandleOwnership.DoNotTransfer);
			// The returned bool goes back to the Java caller unchanged.
			bool __ret = __this.ProcessOutputBuffer (p0, p1, p2, p3, p4, p5, p6);
			return __ret;
		}

		static Delegate cb_renderOutputBuffer_Landroid_media_MediaCodec_I;
		static IntPtr id_renderOutputBuffer_Landroid_media_MediaCodec_I;
		static Delegate GetRenderOutputBuffer_Landroid_media_MediaCodec_IHandler ()
		{
			if (cb_renderOutputBuffer_Landroid_media_MediaCodec_I == null)
				cb_renderOutputBuffer_Landroid_media_MediaCodec_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_RenderOutputBuffer_Landroid_media_MediaCodec_I);
			return cb_renderOutputBuffer_Landroid_media_MediaCodec_I;
		}

		/// <summary>
		/// Entry point that forwards Java's renderOutputBuffer to the virtual C#
		/// RenderOutputBuffer.
		/// </summary>
		static void n_RenderOutputBuffer_Landroid_media_MediaCodec_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec p0 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RenderOutputBuffer (p0, p1);
		}

		static Delegate cb_renderOutputBufferV21_Landroid_media_MediaCodec_IJ;
		static IntPtr id_renderOutputBufferV21_Landroid_media_MediaCodec_IJ;
		static Delegate GetRenderOutputBufferV21_Landroid_media_MediaCodec_IJHandler ()
		{
			if (cb_renderOutputBufferV21_Landroid_media_MediaCodec_IJ == null)
				cb_renderOutputBufferV21_Landroid_media_MediaCodec_IJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, long>) n_RenderOutputBufferV21_Landroid_media_MediaCodec_IJ);
			return cb_renderOutputBufferV21_Landroid_media_MediaCodec_IJ;
		}

		/// <summary>
		/// Same as n_RenderOutputBuffer, but with the extra long argument of renderOutputBufferV21
		/// passed through as p2.
		/// </summary>
		static void n_RenderOutputBufferV21_Landroid_media_MediaCodec_IJ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, long p2)
		{
			global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec p0 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RenderOutputBufferV21 (p0, p1, p2);
		}

		static Delegate cb_skipOutputBuffer_Landroid_media_MediaCodec_I;
		static IntPtr id_skipOutputBuffer_Landroid_media_MediaCodec_I;
		static Delegate GetSkipOutputBuffer_Landroid_media_MediaCodec_IHandler ()
		{
			if (cb_skipOutputBuffer_Landroid_media_MediaCodec_I == null)
				cb_skipOutputBuffer_Landroid_media_MediaCodec_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_SkipOutputBuffer_Landroid_media_MediaCodec_I);
			return cb_skipOutputBuffer_Landroid_media_MediaCodec_I;
		}

		/// <summary>
		/// Forwards Java's skipOutputBuffer call to the virtual C# SkipOutputBuffer on the resolved
		/// peer.
		/// </summary>
		static void n_SkipOutputBuffer_Landroid_media_MediaCodec_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec p0 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SkipOutputBuffer (p0, p1);
		}

		[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer/MediaCodecVideoTrackRenderer$EventListener", DoNotGenerateAcw=true)]
		internal partial class IEventListenerInvoker : global::Java.Lang.Object, IEventListener {

			/// <summary>
			/// Resolved once when the type is first used. Validate uses it to check that incoming
			/// handles really implement the Java EventListener interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecVideoTrackRenderer$EventListener");

			/// <summary>
			/// A global reference to the concrete Java class of the wrapped object. Because that
			/// class differs from object to object, this field and the method IDs below are per
			/// instance, not static.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed peer for a Java listener handle. The transfer flag decides who
			/// owns the reference.
			/// </summary>
			public static new IEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IEventListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor adopts the handle. A handle whose Java object does
			/// not implement EventListener raises InvalidCastException, and the message names its
			/// actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.MediaCodecVideoTrackRenderer.EventListener"));
				return handle;
			}

			/// <summary>
			/// Releases the class reference that the constructor made global. Zeroing it afterwards
			/// means a second Dispose skips DeleteGlobalRef instead of freeing the reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference, which becomes invalid once the current JNI
			/// frame ends. So it is promoted to a global reference for the life of this invoker,
			/// and the local one is freed at once.
			/// </summary>
			public IEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Uses the wrapped object's own class, so method IDs are resolved against the real
			/// implementation rather than the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IEventListenerInvoker); }
			}

			/// <summary>
			/// Delegate used when a managed class implements IEventListener and Java calls its
			/// onDrawnToSurface.
			/// </summary>
			static Delegate cb_onDrawnToSurface_Landroid_view_Surface_;
			static Delegate GetOnDrawnToSurface_Landroid_view_Surface_Handler ()
			{
				if (cb_onDrawnToSurface_Landroid_view_Surface_ == null)
					cb_onDrawnToSurface_Landroid_view_Surface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDrawnToSurface_Landroid_view_Surface_);
				return cb_onDrawnToSurface_Landroid_view_Surface_;
			}

			/// <summary>
			/// Java-to-managed entry for onDrawnToSurface. It looks up the C# listener and the
			/// Surface peer, then calls the interface method.
			/// </summary>
			static void n_OnDrawnToSurface_Landroid_view_Surface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.Surface p0 = global::Java.Lang.Object.GetObject<global::Android.Views.Surface> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnDrawnToSurface (p0);
			}

			/// <summary>
			/// Per-instance method ID, valid only for this instance's class_ref.
			/// </summary>
			IntPtr id_onDrawnToSurface_Landroid_view_Surface_;

			static Delegate cb_onDroppedFrames_IJ;
			static Delegate GetOnDroppedFrames_IJHandler ()
			{
				if (cb_onDroppedFrames_IJ == null)
					cb_onDroppedFrames_IJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, long>) n_OnDroppedFrames_IJ);
				return cb_onDroppedFrames_IJ;
			}

			/// <summary>
			/// Forwards onDroppedFrames. The int and the long arrive as plain values, so no handle
			/// conversion is needed.
			/// </summary>
			static void n_OnDroppedFrames_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
			{
				global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnDroppedFrames (p0, p1);
			}

			IntPtr id_onDroppedFrames_IJ;

			static Delegate cb_onVideoSizeChanged_IIF;
			static Delegate GetOnVideoSizeChanged_IIFHandler ()
			{
				if (cb_onVideoSizeChanged_IIF == null)
					cb_onVideoSizeChanged_IIF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, float>) n_OnVideoSizeChanged_IIF);
				return cb_onVideoSizeChanged_IIF;
			}

			/// <summary>
			/// Forwards onVideoSizeChanged. "(IIF)V" is two ints and a float, with no return value.
			/// </summary>
			static void n_OnVideoSizeChanged_IIF (IntPtr jnienv, IntPtr native__this, int p0, int p1, float p2)
			{
				global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnVideoSizeChanged (p0, p1, p2);
			}

			IntPtr id_onVideoSizeChanged_IIF;

			static Delegate cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_;
			static Delegate GetOnCryptoError_Landroid_media_MediaCodec_CryptoException_Handler ()
			{
				if (cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_ == null)
					cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCryptoError_Landroid_media_MediaCodec_CryptoException_);
				return cb_onCryptoError_Landroid_media_MediaCodec_CryptoException_;
			}

			/// <summary>
			/// onCryptoError is declared on the base renderer's listener, so the call goes through
			/// that interface type.
			/// </summary>
			static void n_OnCryptoError_Landroid_media_MediaCodec_CryptoException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Media.MediaCodec.CryptoException p0 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec.CryptoException> (native_p0, JniHandleOwnership.DoNotTransfer);
				((global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener) __this).OnCryptoError (p0);
			}

			IntPtr id_onCryptoError_Landroid_media_MediaCodec_CryptoException_;

			static Delegate cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_;
			static Delegate GetOnDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_Handler ()
			{
				if (cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ == null)
					cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_);
				return cb_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_;
			}

			static void n_OnDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException> (native_p0, JniHandleOwnership.DoNotTransfer);
				((global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener) __this).OnDecoderInitializationError (p0);
			}

			IntPtr id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_;

			static Delegate cb_onDecoderInitialized_Ljava_lang_String_JJ;
			static Delegate GetOnDecoderInitialized_Ljava_lang_String_JJHandler ()
			{
				if (cb_onDecoderInitialized_Ljava_lang_String_JJ == null)
					cb_onDecoderInitialized_Ljava_lang_String_JJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, long>) n_OnDecoderInitialized_Ljava_lang_String_JJ);
				return cb_onDecoderInitialized_Ljava_lang_String_JJ;
			}

			static void n_OnDecoderInitialized_Ljava_lang_String_JJ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, long p2)
			{
				global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A Java string cannot be used directly, so GetString copies it into a managed
				// string. The local reference stays owned by the JNI frame.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				((global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener) __this).OnDecoderInitialized (p0, p1, p2);
			}

			IntPtr id_onDecoderInitialized_Ljava_lang_String_JJ;

			/// <summary>
			/// Calls the wrapped Java listener's onVideoSizeChanged. The ID is looked up on the
			/// first call and reused after that.
			/// </summary>
			public unsafe void OnVideoSizeChanged (int p0, int p1, float p2)
			{
				if (id_onVideoSizeChanged_IIF == IntPtr.Zero)
					id_onVideoSizeChanged_IIF = JNIEnv.GetMethodID (class_ref, "onVideoSizeChanged", "(IIF)V");
				// The JValues must follow the "(IIF)V" order: int, int, float.
				JNIEnv.CallVoidMethod (Handle, id_onVideoSizeChanged_IIF, new JValue (p0), new JValue (p1), new JValue (p2));
			}

			public unsafe void OnDroppedFrames (int p0, long p1)
			{
				if (id_onDroppedFrames_IJ == IntPtr.Zero)
					id_onDroppedFrames_IJ = JNIEnv.GetMethodID (class_ref, "onDroppedFrames", "(IJ)V");
				JNIEnv.CallVoidMethod (Handle, id_onDroppedFrames_IJ, new JValue (p0), new JValue (p1));
			}

			public unsafe void OnDrawnToSurface (global::Android.Views.Surface p0)
			{
				if (id_onDrawnToSurface_Landroid_view_Surface_ == IntPtr.Zero)
					id_onDrawnToSurface_Landroid_view_Surface_ = JNIEnv.GetMethodID (class_ref, "onDrawnToSurface", "(Landroid/view/Surface;)V");
				JNIEnv.CallVoidMethod (Handle, id_onDrawnToSurface_Landroid_view_Surface_, new JValue (p0));
			}

			/// <summary>
			/// Passes a C# string to Java by creating a Java string first.
			/// </summary>
			public unsafe void OnDecoderInitialized (string p0, long p1, long p2)
			{
				if (id_onDecoderInitialized_Ljava_lang_String_JJ == IntPtr.Zero)
					id_onDecoderInitialized_Ljava_lang_String_JJ = JNIEnv.GetMethodID (class_ref, "onDecoderInitialized", "(Ljava/lang/String;JJ)V");
				// NewString returns a local reference that this method owns.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JNIEnv.CallVoidMethod (Handle, id_onDecoderInitialized_Ljava_lang_String_JJ, new JValue (native_p0), new JValue (p1), new JValue (p2));
				} finally {
					// In finally, so the local reference is released even if the Java call throws.
					// Repeated callbacks on one thread would otherwise build up local references.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Forwards the exception object as its handle to the Java listener's
			/// onDecoderInitializationError.
			/// </summary>
			public unsafe void OnDecoderInitializationError (global::Xamarin.Exoplayer.MediaCodecTrackRenderer.DecoderInitializationException p0)
			{
				if (id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ == IntPtr.Zero)
					id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_ = JNIEnv.GetMethodID (class_ref, "onDecoderInitializationError", "(Lcom/google/android/exoplayer/MediaCodecTrackRenderer$DecoderInitializationException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onDecoderInitializationError_Lcom_google_android_exoplayer_MediaCodecTrackRenderer_DecoderInitializationException_, new JValue (p0));
			}

			/// <summary>
			/// Calls onCryptoError on the wrapped Java listener, with the exception passed by
			/// handle.
			/// </summary>
			public unsafe void OnCryptoError (global::Android.Media.MediaCodec.CryptoException p0)
			{
				if (id_onCryptoError_Landroid_media_MediaCodec_CryptoException_ == IntPtr.Zero)
					id_onCryptoError_Landroid_media_MediaCodec_CryptoException_ = JNIEnv.GetMethodID (class_ref, "onCryptoError", "(Landroid/media/MediaCodec$CryptoException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onCryptoError_Landroid_media_MediaCodec_CryptoException_, new JValue (p0));
			}
		}

		[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer/MediaCodecVideoTrackRenderer$FrameReleaseTimeHelper", DoNotGenerateAcw=true)]
		internal partial class IFrameReleaseTimeHelperInvoker : global::Java.Lang.Object, IFrameReleaseTimeHelper {

			/// <summary>
			/// Resolved once, and used only to check handles given to the FrameReleaseTimeHelper
			/// invoker.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecVideoTrackRenderer$FrameReleaseTimeHelper");

			/// <summary>
			/// Global reference to this object's concrete Java class. The constructor sets it and
			/// Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Finds or creates the managed peer for a Java FrameReleaseTimeHelper handle.
			/// </summary>
			public static new IFrameReleaseTimeHelper GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IFrameReleaseTimeHelper> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose Java object does not implement FrameReleaseTimeHelper before
			/// any wrapper is built.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.MediaCodecVideoTrackRenderer.FrameReleaseTimeHelper"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference once. The zero check and the reset make repeated
			/// disposal harmless.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs inside the base call, so an invalid handle throws before class_ref is
			/// ever created. Nothing has to be released in that case.
			/// </summary>
			public IFrameReleaseTimeHelperInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// The wrapped object's own class, so adjustReleaseTime, enable and disable resolve to
			/// its implementation.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IFrameReleaseTimeHelperInvoker); }
			}

			/// <summary>
			/// Delegate for adjustReleaseTime. Func with a long result matches "(JJ)J", which takes
			/// two longs and returns one.
			/// </summary>
			static Delegate cb_adjustReleaseTime_JJ;
			static Delegate GetAdjustReleaseTime_JJHandler ()
			{
				if (cb_adjustReleaseTime_JJ == null)
					cb_adjustReleaseTime_JJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, long>) n_AdjustReleaseTime_JJ);
				return cb_adjustReleaseTime_JJ;
			}

			/// <summary>
			/// Called by Java when a managed class implements IFrameReleaseTimeHelper. Its long
			/// result goes back to Java as-is.
			/// </summary>
			static long n_AdjustReleaseTime_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
			{
				global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IFrameReleaseTimeHelper __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IFrameReleaseTimeHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				long __ret = __this.AdjustReleaseTime (p0, p1);
				return __ret;
			}

			/// <summary>
			/// Per-instance method ID for adjustReleaseTime, tied to this object's class_ref.
			/// </summary>
			IntPtr id_adjustReleaseTime_JJ;

			static Delegate cb_disable;
			static Delegate GetDisableHandler ()
			{
				if (cb_disable == null)
					cb_disable = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Disable);
				return cb_disable;
			}

			static void n_Disable (IntPtr jnienv, IntPtr native__this)
			{
				global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IFrameReleaseTimeHelper __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IFrameReleaseTimeHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Disable ();
			}

			IntPtr id_disable;
			/// <summary>
			/// Calls disable on the wrapped Java helper. The ID is cached on first use.
			/// </summary>
			public void Disable ()
			{
				if (id_disable == IntPtr.Zero)
					id_disable = JNIEnv.GetMethodID (class_ref, "disable", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_disable);
			}

			static Delegate cb_enable;
			static Delegate GetEnableHandler ()
			{
				if (cb_enable == null)
					cb_enable = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Enable);
				return cb_enable;
			}

			static void n_Enable (IntPtr jnienv, IntPtr native__this)
			{
				global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IFrameReleaseTimeHelper __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IFrameReleaseTimeHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Enable ();
			}

			IntPtr id_enable;
			/// <summary>
			/// Calls enable on the wrapped Java helper, looking up the ID only the first time.
			/// </summary>
			public void Enable ()
			{
				if (id_enable == IntPtr.Zero)
					id_enable = JNIEnv.GetMethodID (class_ref, "enable", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_enable);
			}

			/// <summary>
			/// Calls the Java helper's adjustReleaseTime and returns its long result. Both
			/// arguments go across in order as JNI longs.
			/// </summary>
			public unsafe long AdjustReleaseTime (long p0, long p1)
			{
				if (id_adjustReleaseTime_JJ == IntPtr.Zero)
					id_adjustReleaseTime_JJ = JNIEnv.GetMethodID (class_ref, "adjustReleaseTime", "(JJ)J");
				return JNIEnv.CallLongMethod (Handle, id_adjustReleaseTime_JJ, new JValue (p0), new JValue (p1));
			}
		}

		/// <summary>
		/// Managed view of the Java EventListener. It inherits the decoder and crypto callbacks
		/// from the base renderer's listener and adds three. The Register attribute names
		/// IEventListenerInvoker to wrap Java objects that have no managed class.
		/// </summary>
		[Register ("com/google/android/exoplayer/MediaCodecVideoTrackRenderer$EventListener", "", "Xamarin.Exoplayer.MediaCodecVideoTrackRenderer/IEventListenerInvoker")]
		public interface IEventListener : global::Xamarin.Exoplayer.MediaCodecTrackRenderer.IEventListener, IJavaObject, IDisposable {

			/// <summary>
			/// The connector string names the delegate getter and its assembly-qualified type. The
			/// runtime finds the marshalling method by that text, so renaming the getter breaks the
			/// callback.
			/// </summary>
			[Register ("onDrawnToSurface", "(Landroid/view/Surface;)V", "GetOnDrawnToSurface_Landroid_view_Surface_Handler:Xamarin.Exoplayer.MediaCodecVideoTrackRenderer/IEventListenerInvoker, XamarinExoPlayer")]
			void OnDrawnToSurface (global::Android.Views.Surface p0);

			[Register ("onDroppedFrames", "(IJ)V", "GetOnDroppedFrames_IJHandler:Xamarin.Exoplayer.MediaCodecVideoTrackRenderer/IEventListenerInvoker, XamarinExoPlayer")]
			void OnDroppedFrames (int p0, long p1);

			[Register ("onVideoSizeChanged", "(IIF)V", "GetOnVideoSizeChanged_IIFHandler:Xamarin.Exoplayer.MediaCodecVideoTrackRenderer/IEventListenerInvoker, XamarinExoPlayer")]
			void OnVideoSizeChanged (int p0, int p1, float p2);

		}

		/// <summary>
		/// Managed view of the Java FrameReleaseTimeHelper. Java implementations are wrapped by
		/// IFrameReleaseTimeHelperInvoker.
		/// </summary>
		[Register ("com/google/android/exoplayer/MediaCodecVideoTrackRenderer$FrameReleaseTimeHelper", "", "Xamarin.Exoplayer.MediaCodecVideoTrackRenderer/IFrameReleaseTimeHelperInvoker")]
		public interface IFrameReleaseTimeHelper : IJavaObject, IDisposable {

			/// <summary>
			/// The connector ties adjustReleaseTime to GetAdjustReleaseTime_JJHandler in the
			/// invoker for managed implementations.
			/// </summary>
			[Register ("adjustReleaseTime", "(JJ)J", "GetAdjustReleaseTime_JJHandler:Xamarin.Exoplayer.MediaCodecVideoTrackRenderer/IFrameReleaseTimeHelperInvoker, XamarinExoPlayer")]
			long AdjustReleaseTime (long p0, long p1);

			[Register ("disable", "()V", "GetDisableHandler:Xamarin.Exoplayer.MediaCodecVideoTrackRenderer/IFrameReleaseTimeHelperInvoker, XamarinExoPlayer")]
			void Disable ();

			[Register ("enable", "()V", "GetEnableHandler:Xamarin.Exoplayer.MediaCodecVideoTrackRenderer/IFrameReleaseTimeHelperInvoker, XamarinExoPlayer")]
			void Enable ();
		}

		static IntPtr id_seekTo_J;
		/// <summary>
		/// Overrides the base wrapper to call this Java class's seekTo. The method ID is looked up
		/// once and kept in a static field.
		/// </summary>
		[Register ("seekTo", "(J)V", "GetSeekTo_JHandler")]
		protected override unsafe void SeekTo (long p0)
		{
			if (id_seekTo_J == IntPtr.Zero)
				id_seekTo_J = JNIEnv.GetMethodID (class_ref, "seekTo", "(J)V");
			// For a managed subclass, the nonvirtual branch looks up its method ID on every call
			// rather than caching it, because ThresholdClass may be a subclass's class.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_seekTo_J, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "seekTo", "(J)V"), new JValue (p0));
		}

		static IntPtr id_doSomeWork_JJ;
		/// <summary>
		/// Runs Java's doSomeWork with two long arguments, using the same virtual-or-nonvirtual
		/// choice as the other overrides.
		/// </summary>
		[Register ("doSomeWork", "(JJ)V", "GetDoSomeWork_JJHandler")]
		protected override unsafe void DoSomeWork (long p0, long p1)
		{
			if (id_doSomeWork_JJ == IntPtr.Zero)
				id_doSomeWork_JJ = JNIEnv.GetMethodID (class_ref, "doSomeWork", "(JJ)V");
			// When the object is exactly this type, virtual dispatch through Java is used.
			// Otherwise the call is pinned to ThresholdClass to avoid re-entering a C# override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_doSomeWork_JJ, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doSomeWork", "(JJ)V"), new JValue (p0), new JValue (p1));
		}

		static IntPtr id_doPrepare_J;
		/// <summary>
		/// Calls Java's doPrepare. "(J)I" means one long argument and an int result, which is
		/// returned unchanged.
		/// </summary>
		[Register ("doPrepare", "(J)I", "GetDoPrepare_JHandler")]
		protected override unsafe int DoPrepare (long p0)
		{
			if (id_doPrepare_J == IntPtr.Zero)
				id_doPrepare_J = JNIEnv.GetMethodID (class_ref, "doPrepare", "(J)I");
			// Both branches return the Java int directly. CallNonvirtualIntMethod is used when a
			// subclass is calling up to this implementation.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_doPrepare_J, new JValue (p0));
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doPrepare", "(J)I"), new JValue (p0));
		}

		/// <summary>
		/// Calls Java's processOutputBuffer with seven arguments. Its Register attribute links
		/// subclass overrides to n_ProcessOutputBuffer through the handler getter named in it.
		/// </summary>
		[Register ("processOutputBuffer", "(JJLandroid/media/MediaCodec;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;IZ)Z", "GetProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZHandler")]
		protected override unsafe bool ProcessOutputBuffer (long p0, long p1, global::Android.Media.MediaCodec p2, global::Java.Nio.ByteBuffer p3, global::Android.Media.MediaCodec.BufferInfo p4, int p5, bool p6)
		{
			if (id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ == IntPtr.Zero)
				id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ = JNIEnv.GetMethodID (class_ref, "processOutputBuffer", "(JJLandroid/media/MediaCodec;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;IZ)Z");
			// The seven JValues must match
			// "(JJLandroid/media/MediaCodec;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;IZ)Z"
			// slot by slot. The three objects are passed as their handles.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "processOutputBuffer", "(JJLandroid/media/MediaCodec;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;IZ)Z"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
		}

		/// <summary>
		/// Virtual wrapper for Java's skipOutputBuffer. A C# override is reached from Java through
		/// n_SkipOutputBuffer, and base calls land in the Java body through the nonvirtual branch.
		/// </summary>
		[Register ("skipOutputBuffer", "(Landroid/media/MediaCodec;I)V", "GetSkipOutputBuffer_Landroid_media_MediaCodec_IHandler")]
		protected virtual unsafe void SkipOutputBuffer (global::Android.Media.MediaCodec p0, int p1)
		{
			if (id_skipOutputBuffer_Landroid_media_MediaCodec_I == IntPtr.Zero)
				id_skipOutputBuffer_Landroid_media_MediaCodec_I = JNIEnv.GetMethodID (class_ref, "skipOutputBuffer", "(Landroid/media/MediaCodec;I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_skipOutputBuffer_Landroid_media_MediaCodec_I, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "skipOutputBuffer", "(Landroid/media/MediaCodec;I)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Wrapper for renderOutputBufferV21. It takes the same codec and int as RenderOutputBuffer
		/// plus a long, matching "(Landroid/media/MediaCodec;IJ)V".
		/// </summary>
		[Register ("renderOutputBufferV21", "(Landroid/media/MediaCodec;IJ)V", "GetRenderOutputBufferV21_Landroid_media_MediaCodec_IJHandler")]
		protected virtual unsafe void RenderOutputBufferV21 (global::Android.Media.MediaCodec p0, int p1, long p2)
		{
			if (id_renderOutputBufferV21_Landroid_media_MediaCodec_IJ == IntPtr.Zero)
				id_renderOutputBufferV21_Landroid_media_MediaCodec_IJ = JNIEnv.GetMethodID (class_ref, "renderOutputBufferV21", "(Landroid/media/MediaCodec;IJ)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_renderOutputBufferV21_Landroid_media_MediaCodec_IJ, new JValue (p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderOutputBufferV21", "(Landroid/media/MediaCodec;IJ)V"), new JValue (p0), new JValue (p1), new JValue (p2));
		}

		/// <summary>
		/// Virtual wrapper for Java's renderOutputBuffer. The method ID is shared with the
		/// n_RenderOutputBuffer callback setup above.
		/// </summary>
		[Register ("renderOutputBuffer", "(Landroid/media/MediaCodec;I)V", "GetRenderOutputBuffer_Landroid_media_MediaCodec_IHandler")]
		protected virtual unsafe void RenderOutputBuffer (global::Android.Media.MediaCodec p0, int p1)
		{
			if (id_renderOutputBuffer_Landroid_media_MediaCodec_I == IntPtr.Zero)
				id_renderOutputBuffer_Landroid_media_MediaCodec_I = JNIEnv.GetMethodID (class_ref, "renderOutputBuffer", "(Landroid/media/MediaCodec;I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_renderOutputBuffer_Landroid_media_MediaCodec_I, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderOutputBuffer", "(Landroid/media/MediaCodec;I)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Virtual wrapper for Java's dropOutputBuffer. Overrides are reached from Java through
		/// n_DropOutputBuffer, and a base call inside them takes the nonvirtual branch below.
		/// </summary>
		[Register ("dropOutputBuffer", "(Landroid/media/MediaCodec;I)V", "GetDropOutputBuffer_Landroid_media_MediaCodec_IHandler")]
		protected virtual unsafe void DropOutputBuffer (global::Android.Media.MediaCodec p0, int p1)
		{
			if (id_dropOutputBuffer_Landroid_media_MediaCodec_I == IntPtr.Zero)
				id_dropOutputBuffer_Landroid_media_MediaCodec_I = JNIEnv.GetMethodID (class_ref, "dropOutputBuffer", "(Landroid/media/MediaCodec;I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_dropOutputBuffer_Landroid_media_MediaCodec_I, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dropOutputBuffer", "(Landroid/media/MediaCodec;I)V"), new JValue (p0), new JValue (p1));
		}
	}
}
