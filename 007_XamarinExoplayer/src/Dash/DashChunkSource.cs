/*
 * Exposes the Java class com.google.android.exoplayer.dash.DashChunkSource, which implements
 * IChunkSource, to .NET through JNI. Each managed method looks up its Java method ID on first use,
 * caches it, and calls into Java. Calls the other way, where Java invokes a method that a managed
 * subclass overrides, enter through a static n_ function. That function finds the managed peer and
 * calls the virtual method. Nested types wrap the EventListener interface,
 * NoAdaptationSetException and the RepresentationHolder fields in the same way. The shared state
 * is static caches of class handles, method and field IDs, and callback delegates, which start
 * empty and are filled on first use.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Xamarin.Exoplayer.Dash
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/DashChunkSource", DoNotGenerateAcw=true)]
	public partial class DashChunkSource : global::Java.Lang.Object, Xamarin.Exoplayer.Chunk.IChunkSource
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource']/field[@name='USE_ALL_TRACKS']"
		[global::Android.Runtime.Register ("USE_ALL_TRACKS")]
		public const int UseAllTracks = (int) -1;

		/// <summary>
		/// Holds the JNI class reference once it has been found; it stays IntPtr.Zero until
		/// class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass with a ref argument resolves the class only while the cached handle is zero
		/// and returns the stored handle afterwards, so every member below can read class_ref
		/// cheaply.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/dash/DashChunkSource", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together decide dispatch in the void methods below.
		/// When the runtime type is exactly DashChunkSource the call is an ordinary virtual call.
		/// Otherwise it is made non-virtually against this Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DashChunkSource); }
		}

		/// <summary>
		/// This is the constructor used to build a managed peer around an existing Java instance,
		/// as the GetObject calls below do. transfer says whether the wrapper takes over the given
		/// JNI reference.
		/// </summary>
		protected DashChunkSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource']/constructor[@name='DashChunkSource' and count(parameter)=9 and parameter[1][@type='com.google.android.exoplayer.util.ManifestFetcher<com.google.android.exoplayer.dash.mpd.MediaPresentationDescription>'] and parameter[2][@type='int[]'] and parameter[3][@type='com.google.android.exoplayer.upstream.DataSource'] and parameter[4][@type='com.google.android.exoplayer.chunk.FormatEvaluator'] and parameter[5][@type='long'] and parameter[6][@type='long'] and parameter[7][@type='boolean'] and parameter[8][@type='android.os.Handler'] and parameter[9][@type='com.google.android.exoplayer.dash.DashChunkSource.EventListener']]"
		static IntPtr id_ctor_Lcom_google_android_exoplayer_util_ManifestFetcher_IarrayILcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_chunk_FormatEvaluator_JJZLandroid_os_Handler_Lcom_google_android_exoplayer_dash_DashChunkSource_EventListener_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource']/constructor[@name='DashChunkSource' and count(parameter)=8 and parameter[1][@type='com.google.android.exoplayer.util.ManifestFetcher<com.google.android.exoplayer.dash.mpd.MediaPresentationDescription>'] and parameter[2][@type='int[]'] and parameter[3][@type='com.google.android.exoplayer.upstream.DataSource'] and parameter[4][@type='com.google.android.exoplayer.chunk.FormatEvaluator'] and parameter[5][@type='long'] and parameter[6][@type='long'] and parameter[7][@type='android.os.Handler'] and parameter[8][@type='com.google.android.exoplayer.dash.DashChunkSource.EventListener']]"
		static IntPtr id_ctor_Lcom_google_android_exoplayer_util_ManifestFetcher_IarrayILcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_chunk_FormatEvaluator_JJLandroid_os_Handler_Lcom_google_android_exoplayer_dash_DashChunkSource_EventListener_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource']/constructor[@name='DashChunkSource' and count(parameter)=3 and parameter[1][@type='com.google.android.exoplayer.upstream.DataSource'] and parameter[2][@type='com.google.android.exoplayer.chunk.FormatEvaluator'] and parameter[3][@type='com.google.android.exoplayer.dash.mpd.Representation[]']]"
		static IntPtr id_ctor_Lcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_chunk_FormatEvaluator_arrayLcom_google_android_exoplayer_dash_mpd_Representation_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource']/constructor[@name='DashChunkSource' and count(parameter)=3 and parameter[1][@type='com.google.android.exoplayer.upstream.DataSource'] and parameter[2][@type='com.google.android.exoplayer.chunk.FormatEvaluator'] and parameter[3][@type='java.util.List&lt;com.google.android.exoplayer.dash.mpd.Representation&gt;']]"
		static IntPtr id_ctor_Lcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_chunk_FormatEvaluator_Ljava_util_List_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource']/constructor[@name='DashChunkSource' and count(parameter)=4 and parameter[1][@type='com.google.android.exoplayer.dash.mpd.MediaPresentationDescription'] and parameter[2][@type='int[]'] and parameter[3][@type='com.google.android.exoplayer.upstream.DataSource'] and parameter[4][@type='com.google.android.exoplayer.chunk.FormatEvaluator']]"
		static IntPtr id_ctor_Lcom_google_android_exoplayer_dash_mpd_MediaPresentationDescription_IarrayILcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_chunk_FormatEvaluator_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource']/method[@name='getTrackInfo' and count(parameter)=0]"
		static IntPtr id_getTrackInfo;
		/// <summary>
		/// Reads getTrackInfo from the Java object on every access; nothing is cached on the
		/// managed side. Unlike the void methods, this getter always makes a plain virtual call
		/// with no ThresholdType check.
		/// </summary>
		public unsafe global::Xamarin.Exoplayer.TrackInfo TrackInfo {
			[Register ("getTrackInfo", "()Lcom/google/android/exoplayer/TrackInfo;", "GetGetTrackInfoHandler")]
			get {
				// The method ID is looked up once and kept in the static field; two threads racing
				// here would only repeat the same lookup and store the same value.
				if (id_getTrackInfo == IntPtr.Zero)
					id_getTrackInfo = JNIEnv.GetMethodID (class_ref, "getTrackInfo", "()Lcom/google/android/exoplayer/TrackInfo;");
				try {

					// TransferLocalRef hands the local reference returned by the Java call to the
					// wrapper, so no DeleteLocalRef is needed here.
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackInfo> (JNIEnv.CallObjectMethod (Handle, id_getTrackInfo), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static method IDs for the members below; each stays zero until its method first runs,
		/// then holds the value from GetMethodID against class_ref.
		/// </summary>
		static IntPtr id_continueBuffering_J;
		static IntPtr id_disable_Ljava_util_List_;
		static IntPtr id_enable;
		static IntPtr id_getChunkOperation_Ljava_util_List_JJLcom_google_android_exoplayer_chunk_ChunkOperationHolder_;
		static IntPtr id_getMaxVideoDimensions_Lcom_google_android_exoplayer_MediaFormat_;
		static IntPtr id_maybeThrowError;
		static IntPtr id_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_;
		static IntPtr id_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_;

		/// <summary>
		/// Cached delegate for the Java-to-managed continueBuffering path; the Register attribute
		/// on ContinueBuffering names GetContinueBuffering_JHandler as the way to obtain it.
		/// </summary>
		static Delegate cb_continueBuffering_J;
		#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate once through JNINativeWrapper.CreateDelegate, which wraps
		/// n_ContinueBuffering_J for calls arriving from native code. It returns that same instance
		/// afterwards, and the static field keeps it reachable so it is not collected while native
		/// code refers to it.
		/// </summary>
		static Delegate GetContinueBuffering_JHandler ()
		{
			if (cb_continueBuffering_J == null)
				cb_continueBuffering_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_ContinueBuffering_J);
			return cb_continueBuffering_J;
		}

		/// <summary>
		/// Entry point when Java calls continueBuffering on an object with a managed peer.
		/// GetObject with DoNotTransfer finds that peer without taking ownership of the borrowed
		/// this reference. The virtual call then runs a subclass override if one exists.
		/// </summary>
		static void n_ContinueBuffering_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Xamarin.Exoplayer.Dash.DashChunkSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.DashChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ContinueBuffering (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the disable callback, created on first request in the same way as
		/// the continueBuffering one.
		/// </summary>
		static Delegate cb_disable_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetDisable_Ljava_util_List_Handler ()
		{
			if (cb_disable_Ljava_util_List_ == null)
				cb_disable_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Disable_Ljava_util_List_);
			return cb_disable_Ljava_util_List_;
		}

		/// <summary>
		/// The incoming Java list is wrapped with DoNotTransfer because the reference belongs to
		/// the calling JNI frame; the managed method receives it as an IList of MediaChunk.
		/// </summary>
		static void n_Disable_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Exoplayer.Dash.DashChunkSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.DashChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IList<global::Xamarin.Exoplayer.Chunk.MediaChunk> p0 = global::Android.Runtime.JavaList<global::Xamarin.Exoplayer.Chunk.MediaChunk>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Disable (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the enable callback, built once by GetEnableHandler.
		/// </summary>
		static Delegate cb_enable;
		#pragma warning disable 0169
		static Delegate GetEnableHandler ()
		{
			if (cb_enable == null)
				cb_enable = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Enable);
			return cb_enable;
		}

		/// <summary>
		/// Java's enable call lands here and is forwarded to the managed peer's virtual Enable.
		/// </summary>
		static void n_Enable (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Dash.DashChunkSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.DashChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enable ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource']/method[@name='enable' and count(parameter)=0]"
		[Register ("enable", "()V", "GetEnableHandler")]
		public virtual unsafe void Enable ()
		{
			if (id_enable == IntPtr.Zero)
				id_enable = JNIEnv.GetMethodID (class_ref, "enable", "()V");
			try {

				// If this object is exactly a DashChunkSource, a virtual call lets Java pick the
				// implementation. A managed subclass has its own Java class, and a virtual call
				// would route back into its override. If that override calls base.Enable, it would
				// recurse. The non-virtual call reaches DashChunkSource.enable directly, and its
				// method ID is looked up on ThresholdClass on every such call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_enable);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enable", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the maybeThrowError callback.
		/// </summary>
		static Delegate cb_maybeThrowError;
		#pragma warning disable 0169
		static Delegate GetMaybeThrowErrorHandler ()
		{
			if (cb_maybeThrowError == null)
				cb_maybeThrowError = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_MaybeThrowError);
			return cb_maybeThrowError;
		}

		/// <summary>
		/// Forwards Java's maybeThrowError to the managed peer, so an override in a subclass runs
		/// when Java calls it.
		/// </summary>
		static void n_MaybeThrowError (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Dash.DashChunkSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.DashChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaybeThrowError ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource']/method[@name='maybeThrowError' and count(parameter)=0]"
		[Register ("maybeThrowError", "()V", "GetMaybeThrowErrorHandler")]
		public virtual unsafe void MaybeThrowError ()
		{
			if (id_maybeThrowError == IntPtr.Zero)
				id_maybeThrowError = JNIEnv.GetMethodID (class_ref, "maybeThrowError", "()V");
			try {

				// A Java exception raised by maybeThrowError is reported back to the managed
				// caller through the JNI call, so callers see it as a managed exception.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_maybeThrowError);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "maybeThrowError", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the onChunkLoadCompleted callback.
		/// </summary>
		static Delegate cb_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_;
		#pragma warning disable 0169
		static Delegate GetOnChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_Handler ()
		{
			if (cb_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_ == null)
				cb_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_);
			return cb_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_;
		}

		/// <summary>
		/// The chunk argument is wrapped with DoNotTransfer, since the reference is only borrowed
		/// for this call.
		/// </summary>
		static void n_OnChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Exoplayer.Dash.DashChunkSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.DashChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Chunk.Chunk p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Chunk> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnChunkLoadCompleted (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the onChunkLoadError callback, which takes two object arguments.
		/// </summary>
		static Delegate cb_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_;
		#pragma warning disable 0169
		static Delegate GetOnChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_Handler ()
		{
			if (cb_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_ == null)
				cb_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_);
			return cb_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_;
		}

		/// <summary>
		/// Both the chunk and the Java exception are wrapped with DoNotTransfer before the managed
		/// OnChunkLoadError runs; neither reference is owned by this method.
		/// </summary>
		static void n_OnChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Xamarin.Exoplayer.Dash.DashChunkSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.DashChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Chunk.Chunk p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Chunk> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Exception p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnChunkLoadError (p0, p1);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.dash']/interface[@name='DashChunkSource.EventListener']"
		[Register ("com/google/android/exoplayer/dash/DashChunkSource$EventListener", "", "Xamarin.Exoplayer.Dash.DashChunkSource/IEventListenerInvoker")]
		public partial interface IEventListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.dash']/interface[@name='DashChunkSource.EventListener']/method[@name='onSeekRangeChanged' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.TimeRange']]"
			[Register ("onSeekRangeChanged", "(Lcom/google/android/exoplayer/TimeRange;)V", "GetOnSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_Handler:Xamarin.Exoplayer.Dash.DashChunkSource/IEventListenerInvoker, XamarinExoPlayer")]
			void OnSeekRangeChanged (global::Xamarin.Exoplayer.TimeRange p0);
		}

		[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/DashChunkSource$EventListener", DoNotGenerateAcw=true)]
		internal partial class IEventListenerInvoker : global::Java.Lang.Object, IEventListener {

			/// <summary>
			/// Per-instance global reference to the listener's actual Java class, which can be any
			/// class implementing EventListener. It hides the outer class's static class_ref inside
			/// this type and must be released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Validate runs as the base constructor's argument, so a handle that does not
			/// implement EventListener throws InvalidCastException before any wrapper takes the
			/// handle.
			/// </summary>
			public IEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that becomes invalid when the current
				// JNI frame ends. It is promoted to a global reference for the invoker's lifetime,
				// and the local one is deleted at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Hides Java.Lang.Object.GetObject so a handle comes back typed as IEventListener.
			/// </summary>
			public static new IEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Dash.DashChunkSource.IEventListener> (handle, transfer);
			}

			/// <summary>
			/// Checks against the interface class held in java_class_ref; the error message names
			/// the object's actual Java class together with the expected interface name.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.dash.DashChunkSource.EventListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference once: zeroing it makes a second Dispose skip the
			/// delete, and this happens before base.Dispose releases the object's own handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Loaded during static initialization, which runs before the first instance is built,
			/// so Validate can use it inside the constructor chain.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/dash/DashChunkSource$EventListener");

			/// <summary>
			/// Returns the object's own class rather than the interface, so method IDs are resolved
			/// on the class that actually implements onSeekRangeChanged.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IEventListenerInvoker); }
			}

			/// <summary>
			/// Cached delegate named by the Register attribute on
			/// IEventListener.OnSeekRangeChanged, used when Java calls a managed listener
			/// implementation.
			/// </summary>
			static Delegate cb_onSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_;
			#pragma warning disable 0169
			static Delegate GetOnSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_Handler ()
			{
				if (cb_onSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_ == null)
					cb_onSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_);
				return cb_onSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_;
			}

			/// <summary>
			/// The peer is looked up as IEventListener, so any managed implementer receives the
			/// call; the TimeRange is wrapped without taking over its reference.
			/// </summary>
			static void n_OnSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Xamarin.Exoplayer.Dash.DashChunkSource.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.DashChunkSource.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.TimeRange p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TimeRange> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnSeekRangeChanged (p0);
			}
			#pragma warning restore 0169
			/// <summary>
			/// An instance field rather than a static one, because method IDs belong to a class and
			/// class_ref can differ from one listener object to the next.
			/// </summary>
			IntPtr id_onSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_;

			/// <summary>
			/// Always a virtual call, with no threshold check, because the wrapped Java object is
			/// itself the implementation being invoked.
			/// </summary>
			public unsafe void OnSeekRangeChanged (global::Xamarin.Exoplayer.TimeRange p0)
			{
				if (id_onSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_ == IntPtr.Zero)
					id_onSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_ = JNIEnv.GetMethodID (class_ref, "onSeekRangeChanged", "(Lcom/google/android/exoplayer/TimeRange;)V");
				JNIEnv.CallVoidMethod (Handle, id_onSeekRangeChanged_Lcom_google_android_exoplayer_TimeRange_, new JValue (p0));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource.NoAdaptationSetException']"
		[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/DashChunkSource$NoAdaptationSetException", DoNotGenerateAcw=true)]
		public class NoAdaptationSetException : global::Java.IO.IOException {
			/// <summary>
			/// The new modifier hides IOException's static class members, so lookups in this type
			/// use the NoAdaptationSetException class name.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/android/exoplayer/dash/DashChunkSource$NoAdaptationSetException", ref java_class_handle);
				}
			}

			/// <summary>
			/// Wraps an existing Java exception object when it crosses into managed code; transfer
			/// decides ownership of the reference.
			/// </summary>
			protected NoAdaptationSetException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (NoAdaptationSetException); }
			}

			static IntPtr id_ctor_Ljava_lang_String_;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource.RepresentationHolder']"
		[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/DashChunkSource$RepresentationHolder", DoNotGenerateAcw=true)]
		public class RepresentationHolder : global::Java.Lang.Object {
			/// <summary>
			/// A class lookup cache separate from the outer class's, held for the nested Java class
			/// RepresentationHolder.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/android/exoplayer/dash/DashChunkSource$RepresentationHolder", ref java_class_handle);
				}
			}

			/// <summary>
			/// Peer constructor for an existing Java RepresentationHolder.
			/// </summary>
			protected RepresentationHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (RepresentationHolder); }
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource.RepresentationHolder']/constructor[@name='DashChunkSource.RepresentationHolder' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer.dash.mpd.Representation'] and parameter[2][@type='com.google.android.exoplayer.chunk.ChunkExtractorWrapper']]"
			static IntPtr id_ctor_Lcom_google_android_exoplayer_dash_mpd_Representation_Lcom_google_android_exoplayer_chunk_ChunkExtractorWrapper_;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource.RepresentationHolder']/field[@name='extractorWrapper']"
			static IntPtr extractorWrapper_jfieldId;
			/// <summary>
			/// Each RepresentationHolder property reads and writes the Java field directly, with no
			/// managed copy. Every get returns the field's current value, and every set is
			/// immediately visible to Java code sharing the same holder.
			/// </summary>
			[global::Android.Runtime.Register ("extractorWrapper")]
			public unsafe global::Xamarin.Exoplayer.Chunk.ChunkExtractorWrapper ExtractorWrapper {
				get {
					if (extractorWrapper_jfieldId == IntPtr.Zero)
						extractorWrapper_jfieldId = JNIEnv.GetFieldID (class_ref, "extractorWrapper", "Lcom/google/android/exoplayer/chunk/ChunkExtractorWrapper;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, extractorWrapper_jfieldId);
					// TransferLocalRef gives the local reference from GetObjectField to the
					// returned wrapper.
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkExtractorWrapper> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (extractorWrapper_jfieldId == IntPtr.Zero)
						extractorWrapper_jfieldId = JNIEnv.GetFieldID (class_ref, "extractorWrapper", "Lcom/google/android/exoplayer/chunk/ChunkExtractorWrapper;");
					// The value's local JNI handle only needs to live until SetField stores it in
					// the field. The finally block deletes it even if SetField throws, so local
					// references do not accumulate.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {

						JNIEnv.SetField (Handle, extractorWrapper_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource.RepresentationHolder']/field[@name='format']"
			static IntPtr format_jfieldId;
			/// <summary>
			/// Same field access pattern as ExtractorWrapper, for the Java format field of type
			/// MediaFormat.
			/// </summary>
			[global::Android.Runtime.Register ("format")]
			public unsafe global::Xamarin.Exoplayer.MediaFormat Format {
				get {
					if (format_jfieldId == IntPtr.Zero)
						format_jfieldId = JNIEnv.GetFieldID (class_ref, "format", "Lcom/google/android/exoplayer/MediaFormat;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, format_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaFormat> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (format_jfieldId == IntPtr.Zero)
						format_jfieldId = JNIEnv.GetFieldID (class_ref, "format", "Lcom/google/android/exoplayer/MediaFormat;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {

						JNIEnv.SetField (Handle, format_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource.RepresentationHolder']/field[@name='representation']"
			static IntPtr representation_jfieldId;
			/// <summary>
			/// Same pattern, for the representation field.
			/// </summary>
			[global::Android.Runtime.Register ("representation")]
			public unsafe global::Xamarin.Exoplayer.Dash.Mpd.Representation Representation {
				get {
					if (representation_jfieldId == IntPtr.Zero)
						representation_jfieldId = JNIEnv.GetFieldID (class_ref, "representation", "Lcom/google/android/exoplayer/dash/mpd/Representation;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, representation_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.Representation> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (representation_jfieldId == IntPtr.Zero)
						representation_jfieldId = JNIEnv.GetFieldID (class_ref, "representation", "Lcom/google/android/exoplayer/dash/mpd/Representation;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {

						JNIEnv.SetField (Handle, representation_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource.RepresentationHolder']/field[@name='segmentIndex']"
			static IntPtr segmentIndex_jfieldId;
			/// <summary>
			/// The field is exposed through the IDashSegmentIndex interface type, not the
			/// DashSegmentIndex class in this namespace, which holds only a constant.
			/// </summary>
			[global::Android.Runtime.Register ("segmentIndex")]
			public unsafe global::Xamarin.Exoplayer.Dash.IDashSegmentIndex SegmentIndex {
				get {
					if (segmentIndex_jfieldId == IntPtr.Zero)
						segmentIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "segmentIndex", "Lcom/google/android/exoplayer/dash/DashSegmentIndex;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, segmentIndex_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.IDashSegmentIndex> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (segmentIndex_jfieldId == IntPtr.Zero)
						segmentIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "segmentIndex", "Lcom/google/android/exoplayer/dash/DashSegmentIndex;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {

						JNIEnv.SetField (Handle, segmentIndex_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource.RepresentationHolder']/field[@name='segmentNumShift']"
			static IntPtr segmentNumShift_jfieldId;
			/// <summary>
			/// A primitive int field: no JNI references are created, so the setter has nothing to
			/// release.
			/// </summary>
			[global::Android.Runtime.Register ("segmentNumShift")]
			public unsafe int SegmentNumShift {
				get {
					if (segmentNumShift_jfieldId == IntPtr.Zero)
						segmentNumShift_jfieldId = JNIEnv.GetFieldID (class_ref, "segmentNumShift", "I");
					return JNIEnv.GetIntField (Handle, segmentNumShift_jfieldId);
				}
				set {
					if (segmentNumShift_jfieldId == IntPtr.Zero)
						segmentNumShift_jfieldId = JNIEnv.GetFieldID (class_ref, "segmentNumShift", "I");
					try {
						// The int overload of SetField matches the field signature "I"; passing a
						// value of another type would select a different overload.
						JNIEnv.SetField (Handle, segmentNumShift_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource.RepresentationHolder']/field[@name='vttHeader']"
			static IntPtr vttHeader_jfieldId;
			/// <summary>
			/// A Java byte array field exposed as IList of byte. The getter wraps the returned
			/// array with JavaArray using TransferLocalRef. The setter turns the managed list into
			/// a Java array handle before storing it.
			/// </summary>
			[global::Android.Runtime.Register ("vttHeader")]
			public unsafe IList<byte> VttHeader {
				get {
					if (vttHeader_jfieldId == IntPtr.Zero)
						vttHeader_jfieldId = JNIEnv.GetFieldID (class_ref, "vttHeader", "[B");
					return global::Android.Runtime.JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, vttHeader_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (vttHeader_jfieldId == IntPtr.Zero)
						vttHeader_jfieldId = JNIEnv.GetFieldID (class_ref, "vttHeader", "[B");
					// The handle from ToLocalJniHandle is a local reference and is deleted in the
					// finally block below once the field holds the array.
					IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
					try {

						JNIEnv.SetField (Handle, vttHeader_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashChunkSource.RepresentationHolder']/field[@name='vttHeaderOffsetUs']"
			static IntPtr vttHeaderOffsetUs_jfieldId;
			/// <summary>
			/// A primitive long field with signature "J", so no reference handling is needed.
			/// </summary>
			[global::Android.Runtime.Register ("vttHeaderOffsetUs")]
			public unsafe long VttHeaderOffsetUs {
				get {
					if (vttHeaderOffsetUs_jfieldId == IntPtr.Zero)
						vttHeaderOffsetUs_jfieldId = JNIEnv.GetFieldID (class_ref, "vttHeaderOffsetUs", "J");
					return JNIEnv.GetLongField (Handle, vttHeaderOffsetUs_jfieldId);
				}
				set {
					if (vttHeaderOffsetUs_jfieldId == IntPtr.Zero)
						vttHeaderOffsetUs_jfieldId = JNIEnv.GetFieldID (class_ref, "vttHeaderOffsetUs", "J");
					try {
						JNIEnv.SetField (Handle, vttHeaderOffsetUs_jfieldId, value);
					} finally {
					}
				}
			}
		}

		/// <summary>
		/// Both arguments are passed to Java as their object handles; dispatch follows the same
		/// ThresholdType rule as Enable.
		/// </summary>
		[Register ("onChunkLoadError", "(Lcom/google/android/exoplayer/chunk/Chunk;Ljava/lang/Exception;)V", "GetOnChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_Handler")]
		public virtual unsafe void OnChunkLoadError (global::Xamarin.Exoplayer.Chunk.Chunk chunk, global::Java.Lang.Exception e)
		{
			if (id_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_ == IntPtr.Zero)
				id_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onChunkLoadError", "(Lcom/google/android/exoplayer/chunk/Chunk;Ljava/lang/Exception;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_, new JValue (chunk), new JValue (e));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onChunkLoadError", "(Lcom/google/android/exoplayer/chunk/Chunk;Ljava/lang/Exception;)V"), new JValue (chunk), new JValue (e));
		}

		/// <summary>
		/// Same dispatch rule as Enable, with the chunk passed as its Java handle.
		/// </summary>
		[Register ("onChunkLoadCompleted", "(Lcom/google/android/exoplayer/chunk/Chunk;)V", "GetOnChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_Handler")]
		public virtual unsafe void OnChunkLoadCompleted (global::Xamarin.Exoplayer.Chunk.Chunk chunk)
		{
			if (id_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_ == IntPtr.Zero)
				id_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_ = JNIEnv.GetMethodID (class_ref, "onChunkLoadCompleted", "(Lcom/google/android/exoplayer/chunk/Chunk;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_, new JValue (chunk));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onChunkLoadCompleted", "(Lcom/google/android/exoplayer/chunk/Chunk;)V"), new JValue (chunk));
		}

		/// <summary>
		/// Returns nothing to managed code. Its registration names no handler, unlike Enable or
		/// Disable, so no Java-to-managed callback is provided for it here.
		/// </summary>
		[Register ("getMaxVideoDimensions", "(Lcom/google/android/exoplayer/MediaFormat;)V", "")]
		public virtual unsafe void GetMaxVideoDimensions (global::Xamarin.Exoplayer.MediaFormat format)
		{
			if (id_getMaxVideoDimensions_Lcom_google_android_exoplayer_MediaFormat_ == IntPtr.Zero)
				id_getMaxVideoDimensions_Lcom_google_android_exoplayer_MediaFormat_ = JNIEnv.GetMethodID (class_ref, "getMaxVideoDimensions", "(Lcom/google/android/exoplayer/MediaFormat;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_getMaxVideoDimensions_Lcom_google_android_exoplayer_MediaFormat_, new JValue (format));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMaxVideoDimensions", "(Lcom/google/android/exoplayer/MediaFormat;)V"), new JValue (format));
		}

		[Register ("getChunkOperation", "(Ljava/util/List;JJLcom/google/android/exoplayer/chunk/ChunkOperationHolder;)V", "")]
		public virtual unsafe void GetChunkOperation (global::System.Collections.Generic.IList<global::Xamarin.Exoplayer.Chunk.MediaChunk> queue, long playbackPositionUs, long loadPositionUs, global::Xamarin.Exoplayer.Chunk.ChunkOperationHolder @out)
		{
			if (id_getChunkOperation_Ljava_util_List_JJLcom_google_android_exoplayer_chunk_ChunkOperationHolder_ == IntPtr.Zero)
				id_getChunkOperation_Ljava_util_List_JJLcom_google_android_exoplayer_chunk_ChunkOperationHolder_ = JNIEnv.GetMethodID (class_ref, "getChunkOperation", "(Ljava/util/List;JJLcom/google/android/exoplayer/chunk/ChunkOperationHolder;)V");
			// The queue's local list handle is deleted in the finally block on both dispatch
			// paths, including when the Java call throws.
			IntPtr native_queue = global::Android.Runtime.JavaList<global::Xamarin.Exoplayer.Chunk.MediaChunk>.ToLocalJniHandle (queue);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_getChunkOperation_Ljava_util_List_JJLcom_google_android_exoplayer_chunk_ChunkOperationHolder_, new JValue (native_queue), new JValue (playbackPositionUs), new JValue (loadPositionUs), new JValue (@out));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChunkOperation", "(Ljava/util/List;JJLcom/google/android/exoplayer/chunk/ChunkOperationHolder;)V"), new JValue (native_queue), new JValue (playbackPositionUs), new JValue (loadPositionUs), new JValue (@out));
			} finally {
				JNIEnv.DeleteLocalRef (native_queue);
			}
		}

		/// <summary>
		/// Converts the managed list to a Java list handle, calls disable, then frees that local
		/// reference even on failure.
		/// </summary>
		[Register ("disable", "(Ljava/util/List;)V", "GetDisable_Ljava_util_List_Handler")]
		public virtual unsafe void Disable (global::System.Collections.Generic.IList<global::Xamarin.Exoplayer.Chunk.MediaChunk> p0)
		{
			if (id_disable_Ljava_util_List_ == IntPtr.Zero)
				id_disable_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "disable", "(Ljava/util/List;)V");
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Xamarin.Exoplayer.Chunk.MediaChunk>.ToLocalJniHandle (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_disable_Ljava_util_List_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disable", "(Ljava/util/List;)V"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// p0 is passed unchanged as a Java long; dispatch follows the same ThresholdType rule as
		/// Enable.
		/// </summary>
		[Register ("continueBuffering", "(J)V", "GetContinueBuffering_JHandler")]
		public virtual unsafe void ContinueBuffering (long p0)
		{
			if (id_continueBuffering_J == IntPtr.Zero)
				id_continueBuffering_J = JNIEnv.GetMethodID (class_ref, "continueBuffering", "(J)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_continueBuffering_J, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "continueBuffering", "(J)V"), new JValue (p0));
		}
	}
}
