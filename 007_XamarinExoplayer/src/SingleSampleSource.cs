/*
 * Exposes a Java ExoPlayer sample source object to C# through JNI, where each member forwards to
 * the Java method of the same name on the wrapped Handle and returns its result unchanged. Each
 * method looks up its JNI method ID on first use, stores it in a static field and reuses it after
 * that. Those lookups run against the Java class that class_ref resolves and caches. Objects that
 * Java returns are wrapped with GetObject, which takes over the local reference. This class keeps
 * no instance state of its own, so the C# side adds no checks on the order of calls.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/SingleSampleSource", DoNotGenerateAcw=true)]
	public sealed partial class SingleSampleSource : global::Java.Lang.Object, global::Android.Runtime.IJavaObject, global::Xamarin.Exoplayer.Upstream.Loader.ICallback, global::Xamarin.Exoplayer.Upstream.Loader.ILoadable, global::Xamarin.Exoplayer.ISampleSource, global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader {
	
		static IntPtr id_ctor_Landroid_net_Uri_Lcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_MediaFormat_;
		static IntPtr id_ctor_Landroid_net_Uri_Lcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_MediaFormat_I;
		
		// Metadata.xml XPath constant reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource']/constant[@name='DEFAULT_MIN_LOADABLE_RETRY_COUNT']"
		[Register ("DEFAULT_MIN_LOADABLE_RETRY_COUNT")]
		public const int DefaultMinLoadableRetryCount = 3;

		/// <summary>
		/// Holds the resolved Java class handle once class_ref has run; 'new' hides the base class
		/// member of the same name, so this type resolves its own class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// The handle field is passed by ref, so FindClass runs the lookup on the first
				// access only and returns the stored handle after that.
				return JNIEnv.FindClass ("com/google/android/exoplayer/SingleSampleSource", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Report the Java class and managed type this wrapper binds, which the Java.Lang.Object
		/// base uses to relate the managed type to its Java counterpart.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SingleSampleSource); }
		}

		/// <summary>
		/// This is the only constructor, and it is internal, so outside code cannot create a Java
		/// object through this type. Instead it wraps an existing reference, and transfer tells the
		/// base class how to take ownership of the handle.
		/// </summary>
		internal SingleSampleSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Stays IntPtr.Zero until the first read of BufferedPositionUs, which then fills it.
		/// </summary>
		static IntPtr id_getBufferedPositionUs;
		public long BufferedPositionUs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource']/method[@name='getBufferedPositionUs' and count(parameter)=0]"
			[Register ("getBufferedPositionUs", "()J", "GetGetBufferedPositionUsHandler")]
			get {
				// Lazy lookup: the method ID is fetched once per process, and every later call
				// skips GetMethodID.
				if (id_getBufferedPositionUs == IntPtr.Zero)
					id_getBufferedPositionUs = JNIEnv.GetMethodID (class_ref, "getBufferedPositionUs", "()J");
				try {
					// The Java long comes back as a C# long with no conversion, and the Java
					// object computes the value on every read, so it is not cached here.
					return JNIEnv.CallLongMethod (Handle, id_getBufferedPositionUs);
				} finally {
				}
			}
		}

		

		static IntPtr id_isLoadCanceled;
		public bool IsLoadCanceled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource']/method[@name='isLoadCanceled' and count(parameter)=0]"
			[Register ("isLoadCanceled", "()Z", "GetIsLoadCanceledHandler")]
			get {
				if (id_isLoadCanceled == IntPtr.Zero)
					id_isLoadCanceled = JNIEnv.GetMethodID (class_ref, "isLoadCanceled", "()Z");
				try {
					// The Java boolean is read fresh on every access, so two reads can differ if
					// the load state changes in between.
					return JNIEnv.CallBooleanMethod (Handle, id_isLoadCanceled);
				} finally {
				}
			}
		}

		

		static IntPtr id_getTrackCount;
		public int TrackCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource']/method[@name='getTrackCount' and count(parameter)=0]"
			[Register ("getTrackCount", "()I", "GetGetTrackCountHandler")]
			get {
				if (id_getTrackCount == IntPtr.Zero)
					id_getTrackCount = JNIEnv.GetMethodID (class_ref, "getTrackCount", "()I");
				try {
					// Returns the Java int as is; this count is the range GetTrackInfo, Enable and
					// Disable take their track index from.
					return JNIEnv.CallIntMethod (Handle, id_getTrackCount);
				} finally {
				}
			}
		}

		static IntPtr id_cancelLoad;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource']/method[@name='cancelLoad' and count(parameter)=0]"
		[Register ("cancelLoad", "()V", "")]
		public void CancelLoad ()
		{
			if (id_cancelLoad == IntPtr.Zero)
				id_cancelLoad = JNIEnv.GetMethodID (class_ref, "cancelLoad", "()V");
			try {
				// Any Java exception the call raises surfaces to the caller as a managed exception
				// through JNIEnv.
				JNIEnv.CallVoidMethod (Handle, id_cancelLoad);
			} finally {
			}
		}

		/// <summary>
		/// These IDs are declared here but filled lazily by the methods further down that use them.
		/// </summary>
		static IntPtr id_continueBuffering_IJ;
		static IntPtr id_disable_I;
		static IntPtr id_enable_IJ;
		static IntPtr id_getTrackInfo_I;
		static IntPtr id_load;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource']/method[@name='load' and count(parameter)=0]"
		[Register ("load", "()V", "")]
		public void Load ()
		{
			if (id_load == IntPtr.Zero)
				id_load = JNIEnv.GetMethodID (class_ref, "load", "()V");
			try {
				// Runs the Java load on the calling thread; nothing here moves the work to another
				// thread.
				JNIEnv.CallVoidMethod (Handle, id_load);
			} finally {
			}
		}

		static IntPtr id_maybeThrowError;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource']/method[@name='maybeThrowError' and count(parameter)=0]"
		[Register ("maybeThrowError", "()V", "")]
		public void MaybeThrowError ()
		{
			if (id_maybeThrowError == IntPtr.Zero)
				id_maybeThrowError = JNIEnv.GetMethodID (class_ref, "maybeThrowError", "()V");
			try {
				// Any Java exception thrown here reaches the C# caller as a managed exception.
				JNIEnv.CallVoidMethod (Handle, id_maybeThrowError);
			} finally {
			}
		}

		/// <summary>
		/// IDs for the callback methods and Prepare below, each filled on that method's first call.
		/// </summary>
		static IntPtr id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
		static IntPtr id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
		static IntPtr id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_;
		static IntPtr id_prepare_J;
		// Metadata.xml XPath constant ref: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource.InterfaceConsts']/constant[@name='DISCONTINUITY_READ']"
		public static class InterfaceConsts {
			
			/// <summary>
			/// Result codes that ReadData can return, mirrored from the Java constants registered
			/// by name; all five are negative, so compare the ReadData result against these names
			/// rather than against literal numbers.
			/// </summary>
			[Register ("DISCONTINUITY_READ")]
			public const int DiscontinuityRead = -5;
			
			[Register ("END_OF_STREAM")]
			public const int EndOfStream = -1;
			
			[Register ("FORMAT_READ")]
			public const int FormatRead = -4;
			
			[Register ("NOTHING_READ")]
			public const int NothingRead = -2;
			
			[Register ("SAMPLE_READ")]
			public const int SampleRead = -3;
		}

		/// <summary>
		/// The readData ID is keyed by its full JNI signature, which the lookup in ReadData must
		/// match exactly.
		/// </summary>
		static IntPtr id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z;
		static IntPtr id_register;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource']/method[@name='register' and count(parameter)=0]"
		[Register ("register", "()Lcom/google/android/exoplayer/SampleSource$SampleSourceReader;", "")]
		public unsafe global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader Register ()
		{
			if (id_register == IntPtr.Zero)
				id_register = JNIEnv.GetMethodID (class_ref, "register", "()Lcom/google/android/exoplayer/SampleSource$SampleSourceReader;");
			try {
				// CallObjectMethod yields a local reference, and TransferLocalRef lets GetObject
				// wrap it and release the local one. A null Java result becomes null here.
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (JNIEnv.CallObjectMethod  (Handle, id_register), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The ID for the Java release call, filled on the first call to Release.
		/// </summary>
		static IntPtr id_release;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SingleSampleSource']/method[@name='release' and count(parameter)=0]"
		[Register ("release", "()V", "")]
		public void Release ()
		{
			if (id_release == IntPtr.Zero)
				id_release = JNIEnv.GetMethodID (class_ref, "release", "()V");
			try {
				// Frees resources on the Java side only; the C# wrapper and its Handle stay alive
				// until disposed.
				JNIEnv.CallVoidMethod (Handle, id_release);
			} finally {
			}
		}

		static IntPtr id_seekToUs_J;

		/// <summary>
		/// Unlike the members above, the methods from here on call straight through with no
		/// try/finally.
		/// </summary>
		[Register ("seekToUs", "(J)V", "")]
		public unsafe void SeekToUs (long p0)
		{
			if (id_seekToUs_J == IntPtr.Zero)
				id_seekToUs_J = JNIEnv.GetMethodID (class_ref, "seekToUs", "(J)V");
			// The position is wrapped in a JValue and passed unchanged as a Java long.
			JNIEnv.CallVoidMethod (Handle, id_seekToUs_J, new JValue (p0));
		}

		/// <summary>
		/// Maps the Java readData signature to this method.
		/// </summary>
		[Register ("readData", "(IJLcom/google/android/exoplayer/MediaFormatHolder;Lcom/google/android/exoplayer/SampleHolder;Z)I", "")]
		public unsafe int ReadData (int p0, long p1, global::Xamarin.Exoplayer.MediaFormatHolder p2, global::Xamarin.Exoplayer.SampleHolder p3, bool p4)
		{
			if (id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z == IntPtr.Zero)
				id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z = JNIEnv.GetMethodID (class_ref, "readData", "(IJLcom/google/android/exoplayer/MediaFormatHolder;Lcom/google/android/exoplayer/SampleHolder;Z)I");
			// p2 and p3 are passed by their Java handles, so whatever the Java method does to
			// those objects is visible through the caller's wrappers. The int result is one of the
			// InterfaceConsts codes.
			return JNIEnv.CallIntMethod (Handle, id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

		/// <summary>
		/// Returns the Java boolean as is; a false result is passed through unchanged.
		/// </summary>
		[Register ("prepare", "(J)Z", "")]
		public unsafe bool Prepare (long p0)
		{
			if (id_prepare_J == IntPtr.Zero)
				id_prepare_J = JNIEnv.GetMethodID (class_ref, "prepare", "(J)Z");
			return JNIEnv.CallBooleanMethod (Handle, id_prepare_J, new JValue (p0));
		}

		[Register ("getTrackInfo", "(I)Lcom/google/android/exoplayer/TrackInfo;", "")]
		public unsafe global::Xamarin.Exoplayer.TrackInfo GetTrackInfo (int p0)
		{
			if (id_getTrackInfo_I == IntPtr.Zero)
				id_getTrackInfo_I = JNIEnv.GetMethodID (class_ref, "getTrackInfo", "(I)Lcom/google/android/exoplayer/TrackInfo;");
			// The index is not checked here, so an index outside 0 to TrackCount - 1 is handled by
			// the Java method. The returned reference is wrapped with the same local-reference
			// transfer as Register.
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackInfo> (JNIEnv.CallObjectMethod (Handle, id_getTrackInfo_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Passes the track index and the position as a Java int and long, in that order, matching
		/// the (IJ)V signature.
		/// </summary>
		[Register ("enable", "(IJ)V", "")]
		public unsafe void Enable (int p0, long p1)
		{
			if (id_enable_IJ == IntPtr.Zero)
				id_enable_IJ = JNIEnv.GetMethodID (class_ref, "enable", "(IJ)V");
			JNIEnv.CallVoidMethod (Handle, id_enable_IJ, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Passes the track index unchecked to the Java disable method.
		/// </summary>
		[Register ("disable", "(I)V", "")]
		public unsafe void Disable (int p0)
		{
			if (id_disable_I == IntPtr.Zero)
				id_disable_I = JNIEnv.GetMethodID (class_ref, "disable", "(I)V");
			JNIEnv.CallVoidMethod (Handle, id_disable_I, new JValue (p0));
		}

		/// <summary>
		/// Forwards the track index and position; the boolean result is whatever the Java side
		/// returns.
		/// </summary>
		[Register ("continueBuffering", "(IJ)Z", "")]
		public unsafe bool ContinueBuffering (int p0, long p1)
		{
			if (id_continueBuffering_IJ == IntPtr.Zero)
				id_continueBuffering_IJ = JNIEnv.GetMethodID (class_ref, "continueBuffering", "(IJ)Z");
			return JNIEnv.CallBooleanMethod (Handle, id_continueBuffering_IJ, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Implements the Loader callback by forwarding it to the Java object, so both arguments
		/// must wrap live Java objects to convert into JValues.
		/// </summary>
		[Register ("onLoadError", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;Ljava/io/IOException;)V", "")]
		public unsafe void OnLoadError (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0, global::Java.IO.IOException p1)
		{
			if (id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ == IntPtr.Zero)
				id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ = JNIEnv.GetMethodID (class_ref, "onLoadError", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;Ljava/io/IOException;)V");
			JNIEnv.CallVoidMethod (Handle, id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Forwards the completion callback to Java with the loadable's Java handle.
		/// </summary>
		[Register ("onLoadCompleted", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V", "")]
		public unsafe void OnLoadCompleted (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0)
		{
			if (id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == IntPtr.Zero)
				id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNIEnv.GetMethodID (class_ref, "onLoadCompleted", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V");
			JNIEnv.CallVoidMethod (Handle, id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_, new JValue (p0));
		}

		/// <summary>
		/// Forwards the cancellation callback to Java with the loadable's Java handle.
		/// </summary>
		[Register ("onLoadCanceled", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V", "")]
		public unsafe void OnLoadCanceled (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0)
		{
			if (id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == IntPtr.Zero)
				id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNIEnv.GetMethodID (class_ref, "onLoadCanceled", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V");
			JNIEnv.CallVoidMethod (Handle, id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_, new JValue (p0));
		}
	}
}
