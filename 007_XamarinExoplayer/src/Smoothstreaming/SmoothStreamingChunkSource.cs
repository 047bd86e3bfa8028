/*
 * Binds a Java chunk source so managed code can call it and can also override it. Calls from
 * managed code resolve cached JNI method IDs and forward to the Java object behind Handle. Most
 * virtual members also name a connector method in their Register attribute. That connector builds
 * a delegate once, and through it Java calls reach a static n_ method. The n_ method finds the
 * managed wrapper and invokes the virtual member, so a managed subclass override runs. On the way
 * back down, each virtual member chooses between virtual and non-virtual JNI dispatch, depending
 * on whether the instance is a subclass.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Xamarin.Exoplayer.Smoothstreaming
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.smoothstreaming']/class[@name='SmoothStreamingChunkSource']"
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer/smoothstreaming/SmoothStreamingChunkSource", DoNotGenerateAcw=true)]
	public partial class SmoothStreamingChunkSource : global::Java.Lang.Object, global::Xamarin.Exoplayer.Chunk.IChunkSource {
		/// <summary>
		/// JNIEnv.FindClass stores the class handle here through its ref argument, so the lookup is
		/// reused by every later class_ref read.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/smoothstreaming/SmoothStreamingChunkSource", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the Java class and managed type this binding maps.
		/// The virtual methods compare GetType against ThresholdType to pick a dispatch mode.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SmoothStreamingChunkSource); }
		}

		/// <summary>
		/// Protected so subclasses and the runtime can wrap an existing Java reference with the
		/// given ownership.
		/// </summary>
		protected SmoothStreamingChunkSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_google_android_exoplayer_smoothstreaming_SmoothStreamingManifest_IarrayILcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_chunk_FormatEvaluator_;
		static IntPtr id_ctor_Lcom_google_android_exoplayer_util_ManifestFetcher_IarrayILcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_chunk_FormatEvaluator_J;

		static IntPtr id_getTrackInfo;
		/// <summary>
		/// Each read calls Java getTrackInfo. TransferLocalRef gives the returned local reference
		/// to the managed TrackInfo wrapper that GetObject produces.
		/// </summary>
		public unsafe TrackInfo TrackInfo {
			[Register ("getTrackInfo", "()Lcom/google/android/exoplayer/TrackInfo;", "GetGetTrackInfoHandler")]
			get {
				if (id_getTrackInfo == IntPtr.Zero)
					id_getTrackInfo = JNIEnv.GetMethodID (class_ref, "getTrackInfo", "()Lcom/google/android/exoplayer/TrackInfo;");
				try {
					return GetObject<global::Xamarin.Exoplayer.TrackInfo> (JNIEnv.CallObjectMethod  (Handle, id_getTrackInfo), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the delegate for Java-to-managed continueBuffering calls, built lazily by the
		/// connector below.
		/// </summary>
		static Delegate cb_continueBuffering_J;
		static IntPtr id_continueBuffering_J;

#pragma warning disable 0169

		/// <summary>
		/// The Register attribute on ContinueBuffering names this method as its connector. The
		/// delegate is created on the first request and returned from the cache afterwards.
		/// </summary>
		static Delegate GetContinueBuffering_JHandler ()
		{
			if (cb_continueBuffering_J == null)
				cb_continueBuffering_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_ContinueBuffering_J);
			return cb_continueBuffering_J;
		}

		/// <summary>
		/// Entry point from Java: looks up the managed instance for native__this without taking
		/// ownership of the reference. It then calls the virtual ContinueBuffering so a managed
		/// override runs.
		/// </summary>
		static void n_ContinueBuffering_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			SmoothStreamingChunkSource __this = GetObject<Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ContinueBuffering (p0);
		}
#pragma warning restore 0169

		static Delegate cb_disable_Ljava_util_List_;
		static IntPtr id_disable_Ljava_util_List_;

#pragma warning disable 0169

		static Delegate GetDisable_Ljava_util_List_Handler ()
		{
			if (cb_disable_Ljava_util_List_ == null)
				cb_disable_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Disable_Ljava_util_List_);
			return cb_disable_Ljava_util_List_;
		}

		static void n_Disable_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SmoothStreamingChunkSource __this = GetObject<Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Exposes the Java list as an IList view without owning its reference, so the list
			// stays under Java's control.
			IList<global::Xamarin.Exoplayer.Chunk.MediaChunk> p0 = JavaList<global::Xamarin.Exoplayer.Chunk.MediaChunk>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Disable (p0);
		}
#pragma warning restore 0169

		static Delegate cb_enable;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by Enable's Register attribute; it builds the delegate once and reuses
		/// it.
		/// </summary>
		static Delegate GetEnableHandler ()
		{
			if (cb_enable == null)
				cb_enable = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Enable);
			return cb_enable;
		}

		/// <summary>
		/// Resolves the managed wrapper for the calling Java object and runs its possibly
		/// overridden Enable.
		/// </summary>
		static void n_Enable (IntPtr jnienv, IntPtr native__this)
		{
			SmoothStreamingChunkSource __this = GetObject<Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enable ();
		}
#pragma warning restore 0169

		static IntPtr id_enable;
		[Register ("enable", "()V", "GetEnableHandler")]
		public virtual unsafe void Enable ()
		{
			if (id_enable == IntPtr.Zero)
				id_enable = JNIEnv.GetMethodID (class_ref, "enable", "()V");
			try {

				// An exact instance of this type uses a normal virtual JNI call. For a managed
				// subclass, the call is made non-virtually on ThresholdClass so the Java base
				// implementation runs. This lets an override call base without Java dispatching
				// back into that same override. The non-virtual path looks up its method ID on
				// every call instead of caching it.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_enable);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enable", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Both IDs are filled lazily by GetChunkOperation and GetMaxVideoDimensions.
		/// </summary>
		static IntPtr id_getChunkOperation_Ljava_util_List_JJLcom_google_android_exoplayer_chunk_ChunkOperationHolder_;
		static IntPtr id_getMaxVideoDimensions_Lcom_google_android_exoplayer_MediaFormat_;

		static Delegate cb_maybeThrowError;
#pragma warning disable 0169
		/// <summary>
		/// Connector for MaybeThrowError; caches its delegate after the first call.
		/// </summary>
		static Delegate GetMaybeThrowErrorHandler ()
		{
			if (cb_maybeThrowError == null)
				cb_maybeThrowError = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_MaybeThrowError);
			return cb_maybeThrowError;
		}

		/// <summary>
		/// Java calls arrive here and are routed to the managed MaybeThrowError, which may be a
		/// subclass override.
		/// </summary>
		static void n_MaybeThrowError (IntPtr jnienv, IntPtr native__this)
		{
			SmoothStreamingChunkSource __this = GetObject<Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaybeThrowError ();
		}
#pragma warning restore 0169

		static IntPtr id_maybeThrowError;
		/// <summary>
		/// Follows the same dispatch split as Enable. Any exception thrown by the Java method
		/// surfaces from the JNI call.
		/// </summary>
		[Register ("maybeThrowError", "()V", "GetMaybeThrowErrorHandler")]
		public virtual unsafe void MaybeThrowError ()
		{
			if (id_maybeThrowError == IntPtr.Zero)
				id_maybeThrowError = JNIEnv.GetMethodID (class_ref, "maybeThrowError", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_maybeThrowError);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "maybeThrowError", "()V"));
			} finally {
			}
		}

		static Delegate cb_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_;
		static IntPtr id_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_;
#pragma warning disable 0169
		static Delegate GetOnChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_Handler ()
		{
			if (cb_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_ == null)
				cb_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_);
			return cb_onChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_;
		}

		/// <summary>
		/// Converts the chunk reference into its managed wrapper without taking ownership, then
		/// calls the virtual OnChunkLoadCompleted.
		/// </summary>
		static void n_OnChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SmoothStreamingChunkSource __this = GetObject<Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Chunk.Chunk p0 = GetObject<global::Xamarin.Exoplayer.Chunk.Chunk> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnChunkLoadCompleted (p0);
		}
#pragma warning restore 0169

		static Delegate cb_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_;
		static IntPtr id_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_;
#pragma warning disable 0169
		static Delegate GetOnChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_Handler ()
		{
			if (cb_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_ == null)
				cb_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_);
			return cb_onChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_;
		}

		/// <summary>
		/// Both the chunk and the exception arrive as borrowed references. Each is wrapped with
		/// DoNotTransfer before OnChunkLoadError runs.
		/// </summary>
		static void n_OnChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SmoothStreamingChunkSource __this = GetObject<Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingChunkSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Chunk.Chunk p0 = GetObject<global::Xamarin.Exoplayer.Chunk.Chunk> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Exception p1 = GetObject<global::Java.Lang.Exception> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnChunkLoadError (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the failed chunk and its exception to Java, using the virtual or non-virtual
		/// call as in Enable.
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
		/// Reports the finished chunk to the Java object with the same dispatch choice.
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
		/// The connector string is empty, so no handler exists here to route Java calls of
		/// getMaxVideoDimensions into a managed override.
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
			// Converts the managed queue into a Java list and returns a local reference that this
			// method must release.
			IntPtr native_queue = global::Android.Runtime.JavaList<global::Xamarin.Exoplayer.Chunk.MediaChunk>.ToLocalJniHandle (queue);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_getChunkOperation_Ljava_util_List_JJLcom_google_android_exoplayer_chunk_ChunkOperationHolder_, new JValue (native_queue), new JValue (playbackPositionUs), new JValue (loadPositionUs), new JValue (@out));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChunkOperation", "(Ljava/util/List;JJLcom/google/android/exoplayer/chunk/ChunkOperationHolder;)V"), new JValue (native_queue), new JValue (playbackPositionUs), new JValue (loadPositionUs), new JValue (@out));
			} finally {
				// Runs even if the Java call throws, so the local reference from ToLocalJniHandle
				// is always deleted.
				JNIEnv.DeleteLocalRef (native_queue);
			}
		}

		[Register ("disable", "(Ljava/util/List;)V", "GetDisable_Ljava_util_List_Handler")]
		public virtual unsafe void Disable (global::System.Collections.Generic.IList<global::Xamarin.Exoplayer.Chunk.MediaChunk> p0)
		{
			if (id_disable_Ljava_util_List_ == IntPtr.Zero)
				id_disable_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "disable", "(Ljava/util/List;)V");
			// The managed list is converted to a Java list local reference before the call; the
			// finally block frees it.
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
		/// Forwards the long argument unchanged to Java continueBuffering, choosing the dispatch
		/// mode as the other virtual members do.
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
