using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Upstream
{
	[global::Android.Runtime.Register ("com/google/android/exoplayer/upstream/TeeDataSource", DoNotGenerateAcw=true)]
	public sealed partial class TeeDataSource : global::Java.Lang.Object, global::Xamarin.Exoplayer.Upstream.IDataSource {


		/// <summary>
		/// Cached JNI handle for TeeDataSource, filled on the first class_ref access.
		/// </summary>
		static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/upstream/TeeDataSource", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java TeeDataSource. The class is sealed and has no public constructor
		/// here.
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
			// The close method ID is looked up once against TeeDataSource's class and kept
			// statically for later calls.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_close);
			} finally {
			}
		}

		static IntPtr id_open_Lcom_google_android_exoplayer_upstream_DataSpec_;
		static IntPtr id_read_arrayBII;
	}
}
