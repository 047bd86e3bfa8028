/*
 * Forwards DataSource calls to a Java TeeDataSource object over JNI, looking each method ID up on
 * first use and caching it in a static field. Open returns the Java long result. Read copies its
 * buffer into a Java array and back again around the call. Close takes no arguments.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Upstream
{
	[global::Android.Runtime.Register ("com/google/android/exoplayer/upstream/TeeDataSource", DoNotGenerateAcw=true)]
	public sealed partial class TeeDataSource : global::Java.Lang.Object, global::Xamarin.Exoplayer.Upstream.IDataSource {


		/// <summary>
		/// Cached class handle, filled by FindClass on the first class_ref read.
		/// </summary>
		static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/upstream/TeeDataSource", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java TeeDataSource reference, with transfer deciding who owns it.
		/// </summary>
		internal TeeDataSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TeeDataSource); }
		}

		static IntPtr id_ctor_Lcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_upstream_DataSink_;
		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='TeeDataSource']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "")]
		public unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_close);
			} finally {
			}
		}

		static IntPtr id_open_Lcom_google_android_exoplayer_upstream_DataSpec_;
		static IntPtr id_read_arrayBII;

		[Register ("read", "([BII)I", "")]
		public unsafe int Read (byte[] p0, int p1, int p2)
		{
			if (id_read_arrayBII == IntPtr.Zero)
				id_read_arrayBII = JNIEnv.GetMethodID (class_ref, "read", "([BII)I");
			// NewArray copies the whole managed array into a new Java array. For example, a
			// 4096-byte p0 is copied in full even when p1 and p2 cover only part of it.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				return JNIEnv.CallIntMethod (Handle, id_read_arrayBII, new JValue (native_p0), new JValue (p1), new JValue (p2));
			} finally {
				// Bytes written by Java exist only in the Java array until this copy. It runs in
				// finally, so p0 is updated and the local reference freed even if the call throws,
				// and it is skipped when p0 is null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		[Register ("open", "(Lcom/google/android/exoplayer/upstream/DataSpec;)J", "")]
		public unsafe long Open (global::Xamarin.Exoplayer.Upstream.DataSpec p0)
		{
			if (id_open_Lcom_google_android_exoplayer_upstream_DataSpec_ == IntPtr.Zero)
				id_open_Lcom_google_android_exoplayer_upstream_DataSpec_ = JNIEnv.GetMethodID (class_ref, "open", "(Lcom/google/android/exoplayer/upstream/DataSpec;)J");
			// Passes the DataSpec wrapper as an object reference and returns the Java long result
			// unchanged.
			return JNIEnv.CallLongMethod (Handle, id_open_Lcom_google_android_exoplayer_upstream_DataSpec_, new JValue (p0));
		}
	}
}
