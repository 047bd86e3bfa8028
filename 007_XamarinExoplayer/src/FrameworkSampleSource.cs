/*
 * Wraps the Java FrameworkSampleSource class through JNI, so managed code can drive that Java
 * object directly. Every member resolves its Java method ID on first use and caches it in a static
 * field, then calls it on this wrapper's Handle. All state shared across instances lives in these
 * static handles and IDs. The Java object itself holds the per-instance state. Object results come
 * back as managed wrappers that own the returned local reference. The C# side enforces no call
 * order, because each member forwards straight to the Java object.
 */
using System;

using Android.Runtime;

namespace Xamarin.Exoplayer
{
	[global::Android.Runtime.Register ("com/google/android/exoplayer/FrameworkSampleSource", DoNotGenerateAcw=true)]
	[Obsolete ("This class is obsoleted in this android platform")]
	public sealed partial class FrameworkSampleSource : global::Java.Lang.Object, global::Xamarin.Exoplayer.ISampleSource, global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader
	{

		/// <summary>
		/// Cached JNI class reference filled in by the first class_ref access; `new` hides the base
		/// member of the same name, and the field is static so all instances share one lookup.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass only searches for the class while the cached handle is still zero,
				// then reuses it on later reads.
				return JNIEnv.FindClass ("com/google/android/exoplayer/FrameworkSampleSource", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (FrameworkSampleSource); }
		}

		/// <summary>
		/// Used when wrapping an existing Java reference; transfer says whether this wrapper takes
		/// ownership of javaReference or only borrows it.
		/// </summary>
		internal FrameworkSampleSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Landroid_content_Context_Landroid_net_Uri_Ljava_util_Map_;
		static IntPtr id_ctor_Ljava_io_FileDescriptor_JJ;

		static IntPtr id_getBufferedPositionUs;
		public unsafe long BufferedPositionUs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='FrameworkSampleSource']/method[@name='getBufferedPositionUs' and count(parameter)=0]"
			[Register ("getBufferedPositionUs", "()J", "GetGetBufferedPositionUsHandler")]
			get {
				// Lazy lookup: a race between threads at most repeats the lookup, and both store
				// the same ID.
				if (id_getBufferedPositionUs == IntPtr.Zero)
					id_getBufferedPositionUs = JNIEnv.GetMethodID (class_ref, "getBufferedPositionUs", "()J");
				try {
					// The Java long is returned unchanged, with no unit conversion on the managed
					// side.
					return JNIEnv.CallLongMethod  (Handle, id_getBufferedPositionUs);
				} finally {
				}
			}
		}

		static IntPtr id_getTrackCount;
		public unsafe int TrackCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='FrameworkSampleSource']/method[@name='getTrackCount' and count(parameter)=0]"
			[Register ("getTrackCount", "()I", "GetGetTrackCountHandler")]
			get {
				if (id_getTrackCount == IntPtr.Zero)
					id_getTrackCount = JNIEnv.GetMethodID (class_ref, "getTrackCount", "()I");
				try {
					return JNIEnv.CallIntMethod  (Handle, id_getTrackCount);
				} finally {
				}
			}
		}

		static IntPtr id_continueBuffering_IJ;
		static IntPtr id_disable_I;
		static IntPtr id_enable_IJ;
		static IntPtr id_getTrackInfo_I;
		static IntPtr id_maybeThrowError;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='FrameworkSampleSource']/method[@name='maybeThrowError' and count(parameter)=0]"
		[Register ("maybeThrowError", "()V", "")]
		public unsafe void MaybeThrowError ()
		{
			// The method ID depends only on the class, so one static cache serves every instance.
			if (id_maybeThrowError == IntPtr.Zero)
				id_maybeThrowError = JNIEnv.GetMethodID (class_ref, "maybeThrowError", "()V");
			try {

				// A Java exception raised by this call reaches the managed caller as an exception.
				JNIEnv.CallVoidMethod  (Handle, id_maybeThrowError);
			} finally {
			}
		}

		static IntPtr id_prepare_J;
		static IntPtr id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z;
		static IntPtr id_register;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='FrameworkSampleSource']/method[@name='register' and count(parameter)=0]"
		[Register ("register", "()Lcom/google/android/exoplayer/SampleSource$SampleSourceReader;", "")]
		public unsafe global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader Register ()
		{
			if (id_register == IntPtr.Zero)
				id_register = JNIEnv.GetMethodID (class_ref, "register", "()Lcom/google/android/exoplayer/SampleSource$SampleSourceReader;");
			try {
				// TransferLocalRef hands the local reference from CallObjectMethod to the wrapper,
				// so it is not deleted separately; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader> (JNIEnv.CallObjectMethod  (Handle, id_register), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_release;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='FrameworkSampleSource']/method[@name='release' and count(parameter)=0]"
		[Register ("release", "()V", "")]
		public unsafe void Release ()
		{
			if (id_release == IntPtr.Zero)
				id_release = JNIEnv.GetMethodID (class_ref, "release", "()V");
			try {

				JNIEnv.CallVoidMethod  (Handle, id_release);
			} finally {
			}
		}

		static IntPtr id_seekToUs_J;

		/// <summary>
		/// Managed copies of the Java constants, which are all negative and distinct, so they
		/// cannot collide with zero or positive counts.
		/// </summary>
		public static class InterfaceConsts {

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

		[Register ("seekToUs", "(J)V", "")]
		public unsafe void SeekToUs (long p0)
		{
			// The signature string "(J)V" must match the Java method exactly, or GetMethodID fails
			// at the first call.
			if (id_seekToUs_J == IntPtr.Zero)
				id_seekToUs_J = JNIEnv.GetMethodID (class_ref, "seekToUs", "(J)V");
			// JValue carries p0 as a Java long, matching the J in the signature.
			JNIEnv.CallVoidMethod (Handle, id_seekToUs_J, new JValue (p0));
		}

		[Register ("readData", "(IJLcom/google/android/exoplayer/MediaFormatHolder;Lcom/google/android/exoplayer/SampleHolder;Z)I", "")]
		public unsafe int ReadData (int p0, long p1, global::Xamarin.Exoplayer.MediaFormatHolder p2, global::Xamarin.Exoplayer.SampleHolder p3, bool p4)
		{
			if (id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z == IntPtr.Zero)
				id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z = JNIEnv.GetMethodID (class_ref, "readData", "(IJLcom/google/android/exoplayer/MediaFormatHolder;Lcom/google/android/exoplayer/SampleHolder;Z)I");
			// Arguments go in the signature's order (int, long, two holder objects, boolean); the
			// holders are passed by their Java handles, so any change to the types or order here
			// must be matched in the signature string.
			return JNIEnv.CallIntMethod (Handle, id_readData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_Z, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

		[Register ("prepare", "(J)Z", "")]
		public unsafe bool Prepare (long p0)
		{
			if (id_prepare_J == IntPtr.Zero)
				id_prepare_J = JNIEnv.GetMethodID (class_ref, "prepare", "(J)Z");
			// The Java boolean returned by prepare comes back unchanged.
			return JNIEnv.CallBooleanMethod (Handle, id_prepare_J, new JValue (p0));
		}

		[Register ("getTrackInfo", "(I)Lcom/google/android/exoplayer/TrackInfo;", "")]
		public unsafe global::Xamarin.Exoplayer.TrackInfo GetTrackInfo (int p0)
		{
			if (id_getTrackInfo_I == IntPtr.Zero)
				id_getTrackInfo_I = JNIEnv.GetMethodID (class_ref, "getTrackInfo", "(I)Lcom/google/android/exoplayer/TrackInfo;");
			// Same ownership rule as in Register: the returned TrackInfo wrapper takes the local
			// reference.
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackInfo> (JNIEnv.CallObjectMethod (Handle, id_getTrackInfo_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		[Register ("enable", "(IJ)V", "")]
		public unsafe void Enable (int p0, long p1)
		{
			if (id_enable_IJ == IntPtr.Zero)
				id_enable_IJ = JNIEnv.GetMethodID (class_ref, "enable", "(IJ)V");
			// p0 goes as a Java int and p1 as a Java long, matching "(IJ)V".
			JNIEnv.CallVoidMethod (Handle, id_enable_IJ, new JValue (p0), new JValue (p1));
		}

		[Register ("disable", "(I)V", "")]
		public unsafe void Disable (int p0)
		{
			if (id_disable_I == IntPtr.Zero)
				id_disable_I = JNIEnv.GetMethodID (class_ref, "disable", "(I)V");
			// Void call, so the only result a caller can see is an exception raised from the Java
			// side.
			JNIEnv.CallVoidMethod (Handle, id_disable_I, new JValue (p0));
		}

		[Register ("continueBuffering", "(IJ)Z", "")]
		public unsafe bool ContinueBuffering (int p0, long p1)
		{
			if (id_continueBuffering_IJ == IntPtr.Zero)
				id_continueBuffering_IJ = JNIEnv.GetMethodID (class_ref, "continueBuffering", "(IJ)Z");
			// Same argument layout as Enable, but this call returns the Java boolean result.
			return JNIEnv.CallBooleanMethod (Handle, id_continueBuffering_IJ, new JValue (p0), new JValue (p1));
		}
	}
}
