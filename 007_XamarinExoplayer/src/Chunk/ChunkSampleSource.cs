/*
 * Exposes the Java ChunkSampleSource class to managed code through JNI, and lets managed
 * subclasses override its methods. Each Java method is served by three pieces that work together.
 * A cached method ID is used when managed code calls into Java. A static n_ callback is what Java
 * reaches when it calls that method on a managed subclass. A lazily built delegate, named in the
 * Register attribute, lets the runtime bind that callback. The public virtual members choose
 * between a virtual and a nonvirtual JNI call by comparing the runtime type with ThresholdType.
 * The nested invoker does the reverse for the EventListener interface, forwarding managed calls to
 * a Java object that implements it.
 */
using System;
using Android.Runtime;
using Xamarin.Exoplayer.Upstream;

namespace Xamarin.Exoplayer.Chunk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='ChunkSampleSource']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/chunk/ChunkSampleSource", DoNotGenerateAcw=true)]
	public partial class ChunkSampleSource : global::Java.Lang.Object, global::Xamarin.Exoplayer.ISampleSource, global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader, global::Xamarin.Exoplayer.Upstream.Loader.ICallback {
		/// <summary>
		/// Holds the JNI class reference once it has been found. It stays zero until the first read
		/// of class_ref, which passes it by ref so that the lookup is done once and then reused.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup, every constructor lookup and the static UsToMs call go through
		/// this property, so the Java class is resolved lazily on first use.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/chunk/ChunkSampleSource", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose implementation the nonvirtual calls run when the managed
		/// object is a subclass. It is always ChunkSampleSource's own Java class, whatever the
		/// runtime type is.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each instance wrapper below. Equal means a plain
		/// ChunkSampleSource, so ordinary virtual dispatch in Java is used. Any managed subclass
		/// makes the two differ and sends the wrapper down its nonvirtual branch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ChunkSampleSource); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. The transfer value says
		/// whether the wrapper takes over the JNI reference in javaReference or leaves it with the
		/// caller.
		/// </summary>
		protected ChunkSampleSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of getBufferedPositionUs. Because it is
		/// static, it is built once and stays referenced for as long as the type is loaded, while
		/// Java may still call it.
		/// </summary>
		private static Delegate cb_getBufferedPositionUs;
#pragma warning disable 0169

		/// <summary>
		/// Named as the third argument of the Register attribute on BufferedPositionUs, which is
		/// how the runtime finds it when it binds the native method for a managed subclass. The
		/// delegate type Func&lt;IntPtr, IntPtr, long&gt; takes the JNIEnv pointer and the Java
		/// this, and returns a long.
		/// </summary>
		private static Delegate GetGetBufferedPositionUsHandler ()
		{
			if (cb_getBufferedPositionUs == null)
				cb_getBufferedPositionUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetBufferedPositionUs);
			return cb_getBufferedPositionUs;
		}

		/// <summary>
		/// Entry point when Java calls getBufferedPositionUs on the Java peer of a managed
		/// subclass. It gets the managed wrapper for native__this with DoNotTransfer, because that
		/// reference belongs to the JNI call frame and must not be released here. It then reads the
		/// virtual property, so an override runs.
		/// </summary>
		private static long n_GetBufferedPositionUs (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BufferedPositionUs;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the virtual call path. It is zero until the first read of
		/// BufferedPositionUs, and is then looked up against class_ref.
		/// </summary>
		static IntPtr id_getBufferedPositionUs;
		public virtual unsafe long BufferedPositionUs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='ChunkSampleSource']/method[@name='getBufferedPositionUs' and count(parameter)=0]"
			[Register ("getBufferedPositionUs", "()J", "GetGetBufferedPositionUsHandler")]
			get {
				// The JNI signature ()J means no arguments and a Java long result, which matches
				// the C# long. The ID is resolved once and reused on later reads.
				if (id_getBufferedPositionUs == IntPtr.Zero)
					id_getBufferedPositionUs = JNIEnv.GetMethodID (class_ref, "getBufferedPositionUs", "()J");
				try {

					// Example: for a plain ChunkSampleSource, GetType() equals ThresholdType and
					// the call dispatches virtually in Java. For a managed subclass, the Java
					// object belongs to the subclass's Java class, whose method forwards back into
					// managed code. An override that reads base.BufferedPositionUs would loop back
					// into itself through a virtual call, so the nonvirtual call runs
					// ChunkSampleSource's own Java implementation instead. That branch looks up
					// its method ID on every call, without caching.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getBufferedPositionUs);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBufferedPositionUs", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached callback delegate for getTrackCount. It follows the same pattern as the
		/// buffered-position members, with a Java int result in place of a long.
		/// </summary>
		private static Delegate cb_getTrackCount;
#pragma warning disable 0169

		/// <summary>
		/// Built on first request and then reused. The Register attribute on TrackCount names this
		/// handler.
		/// </summary>
		private static Delegate GetGetTrackCountHandler ()
		{
			if (cb_getTrackCount == null)
				cb_getTrackCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTrackCount);
			return cb_getTrackCount;
		}

		/// <summary>
		/// Java-to-managed entry for getTrackCount. It reads the virtual TrackCount property on the
		/// wrapped object, so a subclass override supplies the count Java receives.
		/// </summary>
		private static int n_GetTrackCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TrackCount;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the virtual getTrackCount call, found lazily against class_ref.
		/// </summary>
		static IntPtr id_getTrackCount;
		public virtual unsafe int TrackCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='ChunkSampleSource']/method[@name='getTrackCount' and count(parameter)=0]"
			[Register ("getTrackCount", "()I", "GetGetTrackCountHandler")]
			get {
				if (id_getTrackCount == IntPtr.Zero)
					id_getTrackCount = JNIEnv.GetMethodID (class_ref, "getTrackCount", "()I");
				try {

					// Same choice as in BufferedPositionUs: virtual dispatch for a plain instance,
					// and a nonvirtual call on ThresholdClass for a managed subclass, so base
					// access reaches the Java implementation.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getTrackCount);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackCount", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// The delegate type Func&lt;IntPtr, IntPtr, int, long, bool&gt; mirrors the JNI signature
		/// (IJ)Z. It takes the JNIEnv pointer and the Java this, then an int and a long, and
		/// returns a boolean.
		/// </summary>
		private static Delegate cb_continueBuffering_IJ;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on ContinueBuffering. The delegate is created on the
		/// first request only.
		/// </summary>
		private static Delegate GetContinueBuffering_IJHandler ()
		{
			if (cb_continueBuffering_IJ == null)
				cb_continueBuffering_IJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long, bool>) n_ContinueBuffering_IJ);
			return cb_continueBuffering_IJ;
		}

		/// <summary>
		/// Forwards Java's continueBuffering(int, long) to the managed ContinueBuffering. A
		/// subclass override receives p0 and p1 unchanged, and its bool goes back to Java as the
		/// boolean result.
		/// </summary>
		private static bool n_ContinueBuffering_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContinueBuffering (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for ContinueBuffering. It is declared next to its callback but is only filled
		/// in when ContinueBuffering is first called from managed code.
		/// </summary>
		static IntPtr id_continueBuffering_IJ;

		/// <summary>
		/// Callback delegate for disable, typed Action because the Java method (I)V returns
		/// nothing.
		/// </summary>
		private static Delegate cb_disable_I;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on Disable, and built once.
		/// </summary>
		private static Delegate GetDisable_IHandler ()
		{
			if (cb_disable_I == null)
				cb_disable_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Disable_I);
			return cb_disable_I;
		}

		/// <summary>
		/// Java-to-managed entry for disable. It passes p0 through to the managed Disable so an
		/// override sees the same int.
		/// </summary>
		private static void n_Disable_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Disable (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the virtual disable call, filled on the first managed call to Disable.
		/// </summary>
		static IntPtr id_disable_I;

		/// <summary>
		/// Callback delegate for enable. Its Action type has an int and a long after the JNIEnv
		/// pointer and this, matching (IJ)V.
		/// </summary>
		private static Delegate cb_enable_IJ;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on Enable, and built once.
		/// </summary>
		private static Delegate GetEnable_IJHandler ()
		{
			if (cb_enable_IJ == null)
				cb_enable_IJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, long>) n_Enable_IJ);
			return cb_enable_IJ;
		}

		/// <summary>
		/// Java-to-managed entry for enable. It forwards p0 and p1 in the same order to the managed
		/// Enable.
		/// </summary>
		private static void n_Enable_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enable (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the virtual enable call, found lazily.
		/// </summary>
		static IntPtr id_enable_IJ;

		/// <summary>
		/// Callback delegate for getTrackInfo. The IntPtr result carries a JNI object reference
		/// back to Java.
		/// </summary>
		private static Delegate cb_getTrackInfo_I;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on GetTrackInfo, and built once.
		/// </summary>
		private static Delegate GetGetTrackInfo_IHandler ()
		{
			if (cb_getTrackInfo_I == null)
				cb_getTrackInfo_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetTrackInfo_I);
			return cb_getTrackInfo_I;
		}

		/// <summary>
		/// Returns the managed TrackInfo as a local JNI reference through JNIEnv.ToLocalJniHandle,
		/// because Java can only receive a handle and not a managed object.
		/// </summary>
		private static IntPtr n_GetTrackInfo_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetTrackInfo (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the virtual getTrackInfo call, found lazily against class_ref.
		/// </summary>
		static IntPtr id_getTrackInfo_I;

		/// <summary>
		/// Callback delegate for maybeThrowError, which takes no arguments and returns nothing.
		/// </summary>
		private static Delegate cb_maybeThrowError;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on MaybeThrowError, and built once.
		/// </summary>
		private static Delegate GetMaybeThrowErrorHandler ()
		{
			if (cb_maybeThrowError == null)
				cb_maybeThrowError = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_MaybeThrowError);
			return cb_maybeThrowError;
		}

		/// <summary>
		/// Java-to-managed entry for maybeThrowError. It calls the managed method on the wrapped
		/// object so a subclass override runs.
		/// </summary>
		private static void n_MaybeThrowError (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaybeThrowError ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for maybeThrowError, found on the first managed call.
		/// </summary>
		static IntPtr id_maybeThrowError;
		/// <summary>
		/// The signature ()V means no arguments and no result. The handler name ties Java calls on
		/// a subclass peer back to n_MaybeThrowError.
		/// </summary>
		[Register ("maybeThrowError", "()V", "GetMaybeThrowErrorHandler")]
		public virtual unsafe void MaybeThrowError ()
		{
			if (id_maybeThrowError == IntPtr.Zero)
				id_maybeThrowError = JNIEnv.GetMethodID (class_ref, "maybeThrowError", "()V");
			try {
				// A plain instance dispatches virtually. A subclass calls ChunkSampleSource's Java
				// body nonvirtually, so a managed override that calls base does not re-enter
				// itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_maybeThrowError);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "maybeThrowError", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for the Loader callback onLoadCanceled. Its single IntPtr argument
		/// after this is the Loadable handle.
		/// </summary>
		private static Delegate cb_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on OnLoadCanceled(ILoadable), and built once.
		/// </summary>
		private static Delegate GetOnLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Handler ()
		{
			if (cb_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == null)
				cb_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_);
			return cb_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
		}

		/// <summary>
		/// Both the source and the Loadable arrive as references the JNI frame owns, so each is
		/// wrapped with DoNotTransfer. p0 is wrapped as ILoadable before the managed OnLoadCanceled
		/// runs.
		/// </summary>
		private static void n_OnLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.Loader.ILoadable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnLoadCanceled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onLoadCanceled(Loadable), found lazily.
		/// </summary>
		static IntPtr id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;

		/// <summary>
		/// Callback delegate for the Loader callback onLoadCompleted, taking one Loadable handle.
		/// </summary>
		private static Delegate cb_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on OnLoadCompleted(ILoadable), and built once.
		/// </summary>
		private static Delegate GetOnLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Handler ()
		{
			if (cb_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == null)
				cb_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_);
			return cb_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
		}

		/// <summary>
		/// Wraps the Loadable as ILoadable and hands it to the managed OnLoadCompleted, so a
		/// subclass override sees the finished load.
		/// </summary>
		private static void n_OnLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.Loader.ILoadable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnLoadCompleted (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onLoadCompleted(Loadable), found lazily.
		/// </summary>
		static IntPtr id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;

		/// <summary>
		/// Callback delegate for onLoadError. Its two IntPtr arguments after this are the Loadable
		/// and the IOException.
		/// </summary>
		private static Delegate cb_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on OnLoadError, and built once.
		/// </summary>
		private static Delegate GetOnLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_Handler ()
		{
			if (cb_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ == null)
				cb_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_);
			return cb_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_;
		}

		/// <summary>
		/// Wraps both arguments before calling the override. The IOException is wrapped as
		/// Java.IO.IOException, so the override receives a typed object that it is handed as a
		/// value, not as a thrown exception.
		/// </summary>
		private static void n_OnLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.Loader.ILoadable> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.IOException p1 = global::Java.Lang.Object.GetObject<global::Java.IO.IOException> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnLoadError (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onLoadError, found lazily against class_ref.
		/// </summary>
		static IntPtr id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_;

		/// <summary>
		/// Callback delegate for onSampleRead. Its two handle arguments are a MediaChunk and a
		/// SampleHolder.
		/// </summary>
		private static Delegate cb_onSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on the protected OnSampleRead, and built once.
		/// </summary>
		private static Delegate GetOnSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_Handler ()
		{
			if (cb_onSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_ == null)
				cb_onSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_);
			return cb_onSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_;
		}

		/// <summary>
		/// Reached when Java calls onSampleRead on a managed subclass. p0 and p1 are wrapped as
		/// MediaChunk and SampleHolder before the protected override runs.
		/// </summary>
		private static void n_OnSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Chunk.MediaChunk p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.MediaChunk> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.SampleHolder p1 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.SampleHolder> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnSampleRead (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onSampleRead, found on the first managed call.
		/// </summary>
		static IntPtr id_onSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_;

		/// <summary>
		/// Callback delegate for prepare. Its Func type takes one long and returns a bool, matching
		/// (J)Z.
		/// </summary>
		private static Delegate cb_prepare_J;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on Prepare, and built once.
		/// </summary>
		private static Delegate GetPrepare_JHandler ()
		{
			if (cb_prepare_J == null)
				cb_prepare_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool>) n_Prepare_J);
			return cb_prepare_J;
		}

		/// <summary>
		/// Java-to-managed entry for prepare. It passes p0 to the managed Prepare and returns that
		/// bool to Java.
		/// </summary>
		private static bool n_Prepare_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Prepare (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for prepare, found lazily.
		/// </summary>
		static IntPtr id_prepare_J;

		/// <summary>
		/// Callback delegate for readData, the member with the widest signature in this class.
		/// </summary>
		private static Delegate cb_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z;
#pragma warning disable 0169

		/// <summary>
		/// The last type argument of Func is the result. So the delegate takes the JNIEnv pointer,
		/// the Java this, an int, a long, two object handles and a bool, and returns an int,
		/// matching (IJ...MediaFormatHolder;...SampleHolder;Z)I.
		/// </summary>
		private static Delegate GetReadData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_ZHandler ()
		{
			if (cb_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z == null)
				cb_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long, IntPtr, IntPtr, bool, int>) n_ReadData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z);
			return cb_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z;
		}

		/// <summary>
		/// p2 and p3 are wrapped as MediaFormatHolder and SampleHolder over the Java objects the
		/// caller passed. The int the override returns goes back to Java unchanged.
		/// </summary>
		private static int n_ReadData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z (IntPtr jnienv, IntPtr native__this, int p0, long p1, IntPtr native_p2, IntPtr native_p3, bool p4)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.MediaFormatHolder p2 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaFormatHolder> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.SampleHolder p3 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.SampleHolder> (native_p3, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.ReadData (p0, p1, p2, p3, p4);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for readData, found on the first managed call.
		/// </summary>
		static IntPtr id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z;

		/// <summary>
		/// Callback delegate for register, which returns an object handle.
		/// </summary>
		private static Delegate cb_register;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on Register(), and built once.
		/// </summary>
		private static Delegate GetRegisterHandler ()
		{
			if (cb_register == null)
				cb_register = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Register);
			return cb_register;
		}

		/// <summary>
		/// Java-to-managed entry for register. The managed reader is turned into a local JNI
		/// reference with ToLocalJniHandle before it is returned.
		/// </summary>
		private static IntPtr n_Register (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Register ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for register, found lazily.
		/// </summary>
		static IntPtr id_register;
		/// <summary>
		/// The signature returns the nested Java interface SampleSource$SampleSourceReader, which
		/// maps to ISampleSourceSampleSourceReader.
		/// </summary>
		[Register ("register", "()Lcom/google/android/exoplayer/SampleSource$SampleSourceReader;", "GetRegisterHandler")]
		public virtual unsafe global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader Register ()
		{
			if (id_register == IntPtr.Zero)
				id_register = JNIEnv.GetMethodID (class_ref, "register", "()Lcom/google/android/exoplayer/SampleSource$SampleSourceReader;");
			try {
				// CallObjectMethod yields a local reference, and TransferLocalRef lets the
				// returned wrapper take it over and free it. The nonvirtual branch does the same
				// for managed subclasses.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (JNIEnv.CallObjectMethod  (Handle, id_register), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "register", "()Lcom/google/android/exoplayer/SampleSource$SampleSourceReader;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for release, which takes no arguments and returns nothing.
		/// </summary>
		private static Delegate cb_release;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on Release, and built once.
		/// </summary>
		private static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Release);
			return cb_release;
		}

		/// <summary>
		/// Java-to-managed entry for release. It calls the managed Release so a subclass override
		/// runs.
		/// </summary>
		private static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Release ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for release, found on the first managed call.
		/// </summary>
		static IntPtr id_release;
		[Register ("release", "()V", "GetReleaseHandler")]
		public virtual unsafe void Release ()
		{
			if (id_release == IntPtr.Zero)
				id_release = JNIEnv.GetMethodID (class_ref, "release", "()V");
			try {
				// Virtual dispatch for a plain instance, and a nonvirtual call to the Java body
				// for a subclass, using the same ThresholdType test as every other instance
				// wrapper.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_release);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "release", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for seekToUs, with one long argument and no result.
		/// </summary>
		private static Delegate cb_seekToUs_J;
#pragma warning disable 0169

		/// <summary>
		/// Named by the Register attribute on SeekToUs, and built once.
		/// </summary>
		private static Delegate GetSeekToUs_JHandler ()
		{
			if (cb_seekToUs_J == null)
				cb_seekToUs_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SeekToUs_J);
			return cb_seekToUs_J;
		}

		/// <summary>
		/// Java-to-managed entry for seekToUs. It forwards p0 unchanged to the managed SeekToUs.
		/// </summary>
		private static void n_SeekToUs_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Xamarin.Exoplayer.Chunk.ChunkSampleSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SeekToUs (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for seekToUs, found lazily.
		/// </summary>
		static IntPtr id_seekToUs_J;

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='ChunkSampleSource']/interface[@name='ChunkSampleSource.EventListener']"
		[Register ("com/google/android/exoplayer/chunk/ChunkSampleSource$EventListener", "", "Xamarin.Exoplayer.Chunk.ChunkSampleSource/IEventListenerInvoker")]
		public partial interface IEventListener : global::Xamarin.Exoplayer.Chunk.IBaseChunkSampleSourceEventListener {
		}

		[global::Android.Runtime.Register ("com/google/android/exoplayer/chunk/ChunkSampleSource$EventListener", DoNotGenerateAcw=true)]
		internal partial class IEventListenerInvoker : global::Java.Lang.Object, global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener, global::Xamarin.Exoplayer.Chunk.IBaseChunkSampleSourceEventListener {

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped listener, not to the
			/// interface. Inside this invoker it hides the outer static class_ref, so every method
			/// ID below is looked up on the listener's own class.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Hands off to Java.Lang.Object.GetObject, which applies transfer to decide who
			/// releases handle.
			/// </summary>
			public static global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as the argument to the base constructor, so a handle whose object does not
			/// implement the Java EventListener interface is rejected with InvalidCastException
			/// before the wrapper stores it. The message names the object's actual Java class. On
			/// success the same handle is passed through.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.chunk.ChunkSampleSource.EventListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference only if one is held, then zeroes the field, so a
			/// second Dispose does not delete it twice. The base Dispose then handles the object
			/// reference itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference. It is promoted to a global one so it stays
			/// valid after the current JNI frame, and the local is deleted at once rather than left
			/// in the frame's table.
			/// </summary>
			public IEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// The interface class, looked up when the invoker type is initialized. It is used only
			/// by Validate's instance check.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/chunk/ChunkSampleSource$EventListener");

			/// <summary>
			/// Returns the per-object class reference, so base members of this wrapper target the
			/// listener's own Java class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The invoker's own type, which is used for the comparisons made in base members.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ChunkSampleSource.IEventListenerInvoker); }
			}

			/// <summary>
			/// Callback delegate for onDownstreamFormatChanged on a managed listener. Its argument
			/// types follow (ILcom/.../Format;II)V.
			/// </summary>
			private static Delegate cb_onDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_II;
#pragma warning disable 0169
			/// <summary>
			/// Built on first request and kept in the static field for reuse.
			/// </summary>
			static Delegate GetOnDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_IIHandler ()
			{
				if (cb_onDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_II == null)
					cb_onDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, int>) n_OnDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_II);
				return cb_onDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_II;
			}

			/// <summary>
			/// Java-to-managed path for a managed IEventListener implementation. The Java this is
			/// wrapped as IEventListener and the Format argument as Format, and then the interface
			/// method runs.
			/// </summary>
			static void n_OnDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_II (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, int p3)
			{
				global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.Chunk.Format p1 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Format> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnDownstreamFormatChanged (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance rather than static, because it is looked up through this invoker's
			/// class_ref, and that class can differ from one wrapped listener to the next.
			/// </summary>
			IntPtr id_onDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_II;

			/// <summary>
			/// Callback delegate for onLoadCanceled(int, long) on a managed listener.
			/// </summary>
			private static Delegate cb_onLoadCanceled_IJ;
#pragma warning disable 0169
			/// <summary>
			/// Built once and kept in the static field for reuse.
			/// </summary>
			static Delegate GetOnLoadCanceled_IJHandler ()
			{
				if (cb_onLoadCanceled_IJ == null)
					cb_onLoadCanceled_IJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, long>) n_OnLoadCanceled_IJ);
				return cb_onLoadCanceled_IJ;
			}

			/// <summary>
			/// Forwards p0 and p1 in order to the listener's OnLoadCanceled.
			/// </summary>
			static void n_OnLoadCanceled_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
			{
				global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnLoadCanceled (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for onLoadCanceled, looked up on the listener's concrete
			/// class.
			/// </summary>
			IntPtr id_onLoadCanceled_IJ;

			/// <summary>
			/// The signature (IJIILcom/.../Format;IIJJ)V lists nine Java parameters: int, long,
			/// int, int, Format, int, int, long, long. The delegate adds the JNIEnv pointer and
			/// this in front, which gives the eleven inputs of its Action type.
			/// </summary>
			private static Delegate cb_onLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJ;
#pragma warning disable 0169
			/// <summary>
			/// Built once and kept in the static field for reuse.
			/// </summary>
			static Delegate GetOnLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJHandler ()
			{
				if (cb_onLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJ == null)
					cb_onLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, long, int, int, IntPtr, int, int, long, long>) n_OnLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJ);
				return cb_onLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJ;
			}

			/// <summary>
			/// Wraps native_p4 as Format and passes all nine values in their signature positions to
			/// the listener's OnLoadCompleted.
			/// </summary>
			static void n_OnLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJ (IntPtr jnienv, IntPtr native__this, int p0, long p1, int p2, int p3, IntPtr native_p4, int p5, int p6, long p7, long p8)
			{
				global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.Chunk.Format p4 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Format> (native_p4, JniHandleOwnership.DoNotTransfer);
				__this.OnLoadCompleted (p0, p1, p2, p3, p4, p5, p6, p7, p8);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for onLoadCompleted, found on first use.
			/// </summary>
			IntPtr id_onLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJ;

			/// <summary>
			/// Callback delegate for onLoadError(int, IOException) on a managed listener.
			/// </summary>
			private static Delegate cb_onLoadError_ILjava_io_IOException_;
#pragma warning disable 0169
			/// <summary>
			/// Built once and kept in the static field for reuse.
			/// </summary>
			static Delegate GetOnLoadError_ILjava_io_IOException_Handler ()
			{
				if (cb_onLoadError_ILjava_io_IOException_ == null)
					cb_onLoadError_ILjava_io_IOException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnLoadError_ILjava_io_IOException_);
				return cb_onLoadError_ILjava_io_IOException_;
			}

			/// <summary>
			/// Wraps the exception handle as Java.IO.IOException and passes it, along with p0, to
			/// the listener.
			/// </summary>
			static void n_OnLoadError_ILjava_io_IOException_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.IO.IOException p1 = global::Java.Lang.Object.GetObject<global::Java.IO.IOException> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnLoadError (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for onLoadError, found on first use.
			/// </summary>
			IntPtr id_onLoadError_ILjava_io_IOException_;

			/// <summary>
			/// The signature (IJIILcom/.../Format;II)V has seven Java parameters, the same as
			/// onLoadCompleted without its two trailing longs.
			/// </summary>
			private static Delegate cb_onLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_II;
#pragma warning disable 0169
			/// <summary>
			/// Built once and kept in the static field for reuse.
			/// </summary>
			static Delegate GetOnLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_IIHandler ()
			{
				if (cb_onLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_II == null)
					cb_onLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, long, int, int, IntPtr, int, int>) n_OnLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_II);
				return cb_onLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_II;
			}

			/// <summary>
			/// Wraps native_p4 as Format and forwards all seven values to the listener's
			/// OnLoadStarted.
			/// </summary>
			static void n_OnLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_II (IntPtr jnienv, IntPtr native__this, int p0, long p1, int p2, int p3, IntPtr native_p4, int p5, int p6)
			{
				global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.Chunk.Format p4 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Format> (native_p4, JniHandleOwnership.DoNotTransfer);
				__this.OnLoadStarted (p0, p1, p2, p3, p4, p5, p6);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for onLoadStarted, found on first use.
			/// </summary>
			IntPtr id_onLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_II;

			/// <summary>
			/// Callback delegate for onUpstreamDiscarded, which takes three ints.
			/// </summary>
			private static Delegate cb_onUpstreamDiscarded_III;
#pragma warning disable 0169
			/// <summary>
			/// Built once and kept in the static field for reuse.
			/// </summary>
			static Delegate GetOnUpstreamDiscarded_IIIHandler ()
			{
				if (cb_onUpstreamDiscarded_III == null)
					cb_onUpstreamDiscarded_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_OnUpstreamDiscarded_III);
				return cb_onUpstreamDiscarded_III;
			}

			/// <summary>
			/// Forwards the three ints in order to the listener's OnUpstreamDiscarded.
			/// </summary>
			static void n_OnUpstreamDiscarded_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
			{
				global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnUpstreamDiscarded (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for onUpstreamDiscarded, found on first use.
			/// </summary>
			IntPtr id_onUpstreamDiscarded_III;

			/// <summary>
			/// Unlike the ChunkSampleSource members, there is no ThresholdType check here, so each
			/// call dispatches virtually on the wrapped object. (III)V means three ints, passed as
			/// JValues in parameter order.
			/// </summary>
			public unsafe void OnUpstreamDiscarded (int type, int mediaStartTimeMs, int mediaEndTimeMs)
			{
				if (id_onUpstreamDiscarded_III == IntPtr.Zero)
					id_onUpstreamDiscarded_III = JNIEnv.GetMethodID (class_ref, "onUpstreamDiscarded", "(III)V");
				JNIEnv.CallVoidMethod (Handle, id_onUpstreamDiscarded_III, new JValue (type), new JValue (mediaStartTimeMs), new JValue (mediaEndTimeMs));
			}

			/// <summary>
			/// The seven JValues match the signature position by position. length fills the J slot,
			/// so it must stay a long, and format goes in as an object reference.
			/// </summary>
			public unsafe void OnLoadStarted (int type, long length, int trigger, int compressionFormat, global::Xamarin.Exoplayer.Chunk.Format format, int mediaStartTimeMs, int mediaEndTimeMs)
			{
				if (id_onLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_II == IntPtr.Zero)
					id_onLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_II = JNIEnv.GetMethodID (class_ref, "onLoadStarted", "(IJIILcom/google/android/exoplayer/chunk/Format;II)V");
				JNIEnv.CallVoidMethod (Handle, id_onLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_II, new JValue (type), new JValue (length), new JValue (trigger), new JValue (compressionFormat), new JValue (format), new JValue (mediaStartTimeMs), new JValue (mediaEndTimeMs));
			}

			/// <summary>
			/// Passes type and the exception object as the two arguments of
			/// (ILjava/io/IOException;)V. The exception is delivered as a value, not thrown.
			/// </summary>
			public unsafe void OnLoadError (int type, global::Java.IO.IOException e)
			{
				if (id_onLoadError_ILjava_io_IOException_ == IntPtr.Zero)
					id_onLoadError_ILjava_io_IOException_ = JNIEnv.GetMethodID (class_ref, "onLoadError", "(ILjava/io/IOException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onLoadError_ILjava_io_IOException_, new JValue (type), new JValue (e));
			}

			/// <summary>
			/// Nine JValues in signature order. The two trailing longs, elapsedSinceStartMs and
			/// elapsedSinceLastFeedMs, fill the final JJ slots.
			/// </summary>
			public unsafe void OnLoadCompleted (int type, long length, int trigger, int compressionFormat, global::Xamarin.Exoplayer.Chunk.Format format, int mediaStartTimeMs, int mediaEndTimeMs, long elapsedSinceStartMs, long elapsedSinceLastFeedMs)
			{
				if (id_onLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJ == IntPtr.Zero)
					id_onLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJ = JNIEnv.GetMethodID (class_ref, "onLoadCompleted", "(IJIILcom/google/android/exoplayer/chunk/Format;IIJJ)V");
				JNIEnv.CallVoidMethod (Handle, id_onLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJ, new JValue (type), new JValue (length), new JValue (trigger), new JValue (compressionFormat), new JValue (format), new JValue (mediaStartTimeMs), new JValue (mediaEndTimeMs), new JValue (elapsedSinceStartMs), new JValue (elapsedSinceLastFeedMs));
			}

			/// <summary>
			/// (IJ)V takes an int and a long, so bytesLoaded is sent as a Java long.
			/// </summary>
			public unsafe void OnLoadCanceled (int type, long bytesLoaded)
			{
				if (id_onLoadCanceled_IJ == IntPtr.Zero)
					id_onLoadCanceled_IJ = JNIEnv.GetMethodID (class_ref, "onLoadCanceled", "(IJ)V");
				JNIEnv.CallVoidMethod (Handle, id_onLoadCanceled_IJ, new JValue (type), new JValue (bytesLoaded));
			}

			/// <summary>
			/// Four arguments in the order of (ILcom/.../Format;II)V: type, format, trigger and
			/// mediaTimeMs.
			/// </summary>
			public unsafe void OnDownstreamFormatChanged (int type, global::Xamarin.Exoplayer.Chunk.Format format, int trigger, int mediaTimeMs)
			{
				if (id_onDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_II == IntPtr.Zero)
					id_onDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_II = JNIEnv.GetMethodID (class_ref, "onDownstreamFormatChanged", "(ILcom/google/android/exoplayer/chunk/Format;II)V");
				JNIEnv.CallVoidMethod (Handle, id_onDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_II, new JValue (type), new JValue (format), new JValue (trigger), new JValue (mediaTimeMs));
			}
		}
		

		/// <summary>
		/// Each constant is registered under a Java field name. As C# const values, they are built
		/// into calling code at compile time, so they must keep the same values as the Java fields.
		/// They are distinct negative numbers from -1 down to -5.
		/// </summary>
		public static class InterfaceConsts {

			[global::Android.Runtime.Register ("DISCONTINUITY_READ")]
			public const int DiscontinuityRead = -5;

			[global::Android.Runtime.Register ("END_OF_STREAM")]
			public const int EndOfStream = -1;

			[global::Android.Runtime.Register ("FORMAT_READ")]
			public const int FormatRead = -4;

			[global::Android.Runtime.Register ("NOTHING_READ")]
			public const int NothingRead = -2;

			[global::Android.Runtime.Register ("SAMPLE_READ")]
			public const int SampleRead = -3;
		}


		/// <summary>
		/// A compile-time constant registered against the Java field of the same name. Callers read
		/// the value 3 directly, with no JNI lookup.
		/// </summary>
		[Register ("DEFAULT_MIN_LOADABLE_RETRY_COUNT")]
		public const int DefaultMinLoadableRetryCount = 3;

		/// <summary>
		/// Constructor ID for the seven-argument overload. It is cached after the first
		/// construction of a plain ChunkSampleSource, and the subclass path never uses it.
		/// </summary>
		private static IntPtr id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_ILandroid_os_Handler_Lcom_google_android_exoplayer_chunk_ChunkSampleSource_EventListener_II;

		[global::Android.Runtime.Register (".ctor", "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;ILandroid/os/Handler;Lcom/google/android/exoplayer/chunk/ChunkSampleSource$EventListener;II)V", "")]
		[Obsolete ("This constructor does not allow the caller to specify the minimum load retry count. Will be removed in r1.4.")]
		public unsafe ChunkSampleSource (global::Xamarin.Exoplayer.Chunk.IChunkSource p0, global::Xamarin.Exoplayer.ILoadControl p1, int p2, global::Android.OS.Handler p3, global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener p4, int p5, int p6) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Managed subclass path. StartCreateInstance is given the subclass type and the JNI
			// signature, so the Java object is created from the subclass's Java class and its
			// matching constructor. Example: new MySource(...), where MySource derives from this
			// class, takes this branch and returns early.
			if (GetType () != typeof (ChunkSampleSource)) {
				// SetHandle runs between allocating the Java object and running its constructor,
				// so the managed object is already bound to the Java object while the constructor
				// executes. TransferLocalRef lets the wrapper take over the local reference that
				// StartCreateInstance returned.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;ILandroid/os/Handler;Lcom/google/android/exoplayer/chunk/ChunkSampleSource$EventListener;II)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6)),
				JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same seven arguments. These must match the
				// signature in count, order and JNI type: ChunkSource, LoadControl, int, Handler,
				// EventListener, int, int.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;ILandroid/os/Handler;Lcom/google/android/exoplayer/chunk/ChunkSampleSource$EventListener;II)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
				return;
			}

			// Plain ChunkSampleSource path: resolves <init> with the seven-argument signature
			// once, then reuses the ID.
			if (id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_ILandroid_os_Handler_Lcom_google_android_exoplayer_chunk_ChunkSampleSource_EventListener_II == IntPtr.Zero)
				id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_ILandroid_os_Handler_Lcom_google_android_exoplayer_chunk_ChunkSampleSource_EventListener_II = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;ILandroid/os/Handler;Lcom/google/android/exoplayer/chunk/ChunkSampleSource$EventListener;II)V");
			// Allocates the Java object first and binds this wrapper to it, keeping the same split
			// as the subclass branch.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_ILandroid_os_Handler_Lcom_google_android_exoplayer_chunk_ChunkSampleSource_EventListener_II, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6)),
			JniHandleOwnership.TransferLocalRef);
			// Runs the constructor through class_ref and the cached ID, with the arguments in
			// signature order.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_ILandroid_os_Handler_Lcom_google_android_exoplayer_chunk_ChunkSampleSource_EventListener_II, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
		}

		/// <summary>
		/// Constructor ID for the six-argument overload, filled on the first construction of a
		/// plain ChunkSampleSource.
		/// </summary>
		private static IntPtr id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_ILandroid_os_Handler_Lcom_google_android_exoplayer_chunk_ChunkSampleSource_EventListener_I;

		[global::Android.Runtime.Register (".ctor", "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;ILandroid/os/Handler;Lcom/google/android/exoplayer/chunk/ChunkSampleSource$EventListener;I)V", "")]
		[Obsolete ("This constructor does allow the caller to specify the minimum load retry count. Will be removed in r1.4.")]
		public unsafe ChunkSampleSource (global::Xamarin.Exoplayer.Chunk.IChunkSource p0, global::Xamarin.Exoplayer.ILoadControl p1, int p2, global::Android.OS.Handler p3, global::Xamarin.Exoplayer.Chunk.ChunkSampleSource.IEventListener p4, int p5) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same two paths as the seven-argument constructor, without the trailing int. A
			// managed subclass builds its own Java class with this signature and returns.
			if (GetType () != typeof (ChunkSampleSource)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;ILandroid/os/Handler;Lcom/google/android/exoplayer/chunk/ChunkSampleSource$EventListener;I)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5)),
				JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;ILandroid/os/Handler;Lcom/google/android/exoplayer/chunk/ChunkSampleSource$EventListener;I)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
				return;
			}

			// Resolves <init> with the six-argument signature on first use for a plain instance.
			if (id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_ILandroid_os_Handler_Lcom_google_android_exoplayer_chunk_ChunkSampleSource_EventListener_I == IntPtr.Zero)
				id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_ILandroid_os_Handler_Lcom_google_android_exoplayer_chunk_ChunkSampleSource_EventListener_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;ILandroid/os/Handler;Lcom/google/android/exoplayer/chunk/ChunkSampleSource$EventListener;I)V");
			// Allocates and binds the Java object before its constructor runs, as the other
			// overloads do.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_ILandroid_os_Handler_Lcom_google_android_exoplayer_chunk_ChunkSampleSource_EventListener_I, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5)),
			JniHandleOwnership.TransferLocalRef);
			// Calls the six-argument constructor with p0 to p5 in signature order.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_ILandroid_os_Handler_Lcom_google_android_exoplayer_chunk_ChunkSampleSource_EventListener_I, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
		}

		/// <summary>
		/// Constructor ID for the three-argument overload.
		/// </summary>
		private static IntPtr id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_I;

		[global::Android.Runtime.Register (".ctor", "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;I)V", "")]
		public unsafe ChunkSampleSource (global::Xamarin.Exoplayer.Chunk.IChunkSource p0, global::Xamarin.Exoplayer.ILoadControl p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The three-argument constructor takes only the chunk source, the load control and an
			// int. It carries no Obsolete marker and follows the same subclass and plain paths.
			if (GetType () != typeof (ChunkSampleSource)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;I)V", new JValue (p0), new JValue (p1), new JValue (p2)),
				JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;I)V", new JValue (p0), new JValue (p1), new JValue (p2));
				return;
			}

			// Resolves <init> with signature (ChunkSource;LoadControl;I)V on first use.
			if (id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_I == IntPtr.Zero)
				id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/android/exoplayer/chunk/ChunkSource;Lcom/google/android/exoplayer/LoadControl;I)V");
			// Allocates the Java object and binds this wrapper to it, then the constructor runs
			// below.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_I, new JValue (p0), new JValue (p1), new JValue (p2)),
			JniHandleOwnership.TransferLocalRef);
			// Runs the three-argument constructor with p0, p1 and p2.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_google_android_exoplayer_chunk_ChunkSource_Lcom_google_android_exoplayer_LoadControl_I, new JValue (p0), new JValue (p1), new JValue (p2));
		}

		/// <summary>
		/// ID of a static Java method, so it is found with GetStaticMethodID and not GetMethodID.
		/// </summary>
		static IntPtr id_usToMs_J;
		[global::Android.Runtime.Register ("usToMs", "(J)J", "")]
		[global::System.Obsolete ("Accessing the position using milliseconds is deprecated.")]
		public static unsafe long UsToMs (long p0)
		{
			// (J)J takes a Java long and returns one.
			if (id_usToMs_J == IntPtr.Zero)
				id_usToMs_J = JNIEnv.GetStaticMethodID (class_ref, "usToMs", "(J)J");
			try {
				// Called on class_ref with no ThresholdType check, because static methods are not
				// dispatched by object and a subclass cannot change which Java body runs.
				return JNIEnv.CallStaticLongMethod  (class_ref, id_usToMs_J, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Managed-to-Java path for the Loader callback onLoadError. The Loadable and the
		/// IOException go in as object references in that order. For a managed subclass, the
		/// nonvirtual branch runs ChunkSampleSource's Java body.
		/// </summary>
		[Register ("onLoadError", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;Ljava/io/IOException;)V", "GetOnLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_Handler")]
		public virtual unsafe void OnLoadError (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0, global::Java.IO.IOException p1)
		{
			if (id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ == IntPtr.Zero)
				id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ = JNIEnv.GetMethodID (class_ref, "onLoadError", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;Ljava/io/IOException;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onLoadError", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;Ljava/io/IOException;)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Managed-to-Java path for onLoadCompleted with one Loadable argument, using the same
		/// virtual or nonvirtual choice.
		/// </summary>
		[Register ("onLoadCompleted", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V", "GetOnLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Handler")]
		public virtual unsafe void OnLoadCompleted (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0)
		{
			if (id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == IntPtr.Zero)
				id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNIEnv.GetMethodID (class_ref, "onLoadCompleted", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onLoadCompleted", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V"), new JValue (p0));
		}

		/// <summary>
		/// Managed-to-Java path for onLoadCanceled with one Loadable argument, using the same
		/// virtual or nonvirtual choice.
		/// </summary>
		[Register ("onLoadCanceled", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V", "GetOnLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Handler")]
		public virtual unsafe void OnLoadCanceled (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0)
		{
			if (id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == IntPtr.Zero)
				id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNIEnv.GetMethodID (class_ref, "onLoadCanceled", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onLoadCanceled", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V"), new JValue (p0));
		}

		/// <summary>
		/// Sends p0 as a Java long, matching (J)V.
		/// </summary>
		[Register ("seekToUs", "(J)V", "GetSeekToUs_JHandler")]
		public virtual unsafe void SeekToUs (long p0)
		{
			if (id_seekToUs_J == IntPtr.Zero)
				id_seekToUs_J = JNIEnv.GetMethodID (class_ref, "seekToUs", "(J)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_seekToUs_J, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "seekToUs", "(J)V"), new JValue (p0));
		}

		/// <summary>
		/// The five arguments go in as JValues in signature order: int, long, MediaFormatHolder,
		/// SampleHolder and bool. The int the Java method returns is passed back unchanged.
		/// </summary>
		[Register ("readData", "(IJLcom/google/android/exoplayer/MediaFormatHolder;Lcom/google/android/exoplayer/SampleHolder;Z)I", "GetReadData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_ZHandler")]
		public virtual unsafe int ReadData (int p0, long p1, global::Xamarin.Exoplayer.MediaFormatHolder p2, global::Xamarin.Exoplayer.SampleHolder p3, bool p4)
		{
			if (id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z == IntPtr.Zero)
				id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z = JNIEnv.GetMethodID (class_ref, "readData", "(IJLcom/google/android/exoplayer/MediaFormatHolder;Lcom/google/android/exoplayer/SampleHolder;Z)I");
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readData", "(IJLcom/google/android/exoplayer/MediaFormatHolder;Lcom/google/android/exoplayer/SampleHolder;Z)I"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

		/// <summary>
		/// Sends p0 as a Java long and returns the Java boolean as a C# bool.
		/// </summary>
		[Register ("prepare", "(J)Z", "GetPrepare_JHandler")]
		public virtual unsafe bool Prepare (long p0)
		{
			if (id_prepare_J == IntPtr.Zero)
				id_prepare_J = JNIEnv.GetMethodID (class_ref, "prepare", "(J)Z");
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_prepare_J, new JValue (p0));
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "prepare", "(J)Z"), new JValue (p0));
		}

		/// <summary>
		/// The result is wrapped as TrackInfo with TransferLocalRef, so the wrapper takes over the
		/// local reference from the call.
		/// </summary>
		[Register ("getTrackInfo", "(I)Lcom/google/android/exoplayer/TrackInfo;", "GetGetTrackInfo_IHandler")]
		public virtual unsafe global::Xamarin.Exoplayer.TrackInfo GetTrackInfo (int p0)
		{
			if (id_getTrackInfo_I == IntPtr.Zero)
				id_getTrackInfo_I = JNIEnv.GetMethodID (class_ref, "getTrackInfo", "(I)Lcom/google/android/exoplayer/TrackInfo;");
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackInfo> (JNIEnv.CallObjectMethod (Handle, id_getTrackInfo_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackInfo> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrackInfo", "(I)Lcom/google/android/exoplayer/TrackInfo;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Sends an int and a long, matching (IJ)V, through the same virtual or nonvirtual choice.
		/// </summary>
		[Register ("enable", "(IJ)V", "GetEnable_IJHandler")]
		public virtual unsafe void Enable (int p0, long p1)
		{
			if (id_enable_IJ == IntPtr.Zero)
				id_enable_IJ = JNIEnv.GetMethodID (class_ref, "enable", "(IJ)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_enable_IJ, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enable", "(IJ)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Sends one int, matching (I)V.
		/// </summary>
		[Register ("disable", "(I)V", "GetDisable_IHandler")]
		public virtual unsafe void Disable (int p0)
		{
			if (id_disable_I == IntPtr.Zero)
				id_disable_I = JNIEnv.GetMethodID (class_ref, "disable", "(I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_disable_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disable", "(I)V"), new JValue (p0));
		}

		/// <summary>
		/// Sends an int and a long and returns the Java boolean. A subclass override that calls
		/// base reaches the Java body through the nonvirtual branch.
		/// </summary>
		[Register ("continueBuffering", "(IJ)Z", "GetContinueBuffering_IJHandler")]
		public virtual unsafe bool ContinueBuffering (int p0, long p1)
		{
			if (id_continueBuffering_IJ == IntPtr.Zero)
				id_continueBuffering_IJ = JNIEnv.GetMethodID (class_ref, "continueBuffering", "(IJ)Z");
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_continueBuffering_IJ, new JValue (p0), new JValue (p1));
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "continueBuffering", "(IJ)Z"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Protected, so only subclasses can call it directly, though Java calls still reach
		/// overrides through the onSampleRead handler. Both arguments are passed as object
		/// references.
		/// </summary>
		[Register ("onSampleRead", "(Lcom/google/android/exoplayer/chunk/MediaChunk;Lcom/google/android/exoplayer/SampleHolder;)V", "GetOnSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_Handler")]
		protected virtual unsafe void OnSampleRead (global::Xamarin.Exoplayer.Chunk.MediaChunk p0, global::Xamarin.Exoplayer.SampleHolder p1)
		{
			if (id_onSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_ == IntPtr.Zero)
				id_onSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_ = JNIEnv.GetMethodID (class_ref, "onSampleRead", "(Lcom/google/android/exoplayer/chunk/MediaChunk;Lcom/google/android/exoplayer/SampleHolder;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onSampleRead_Lcom_google_android_exoplayer_chunk_MediaChunk_Lcom_google_android_exoplayer_SampleHolder_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onSampleRead", "(Lcom/google/android/exoplayer/chunk/MediaChunk;Lcom/google/android/exoplayer/SampleHolder;)V"), new JValue (p0), new JValue (p1));
		}
	}
}
