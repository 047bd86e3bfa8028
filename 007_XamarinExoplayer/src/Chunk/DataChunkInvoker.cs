/*
 * Calls the Java DataChunk's consume method on a Java object that has no managed subclass. Consume
 * looks up the JNI method id once and caches it in a static field, copies the managed array into a
 * new Java array and makes the call. It then copies that array back, so anything the Java side
 * wrote reaches the caller's array.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Chunk {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/chunk/DataChunk", DoNotGenerateAcw=true)]
	internal partial class DataChunkInvoker : DataChunk {
	
		static IntPtr id_consume_arrayBI;
		
		public DataChunkInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}
		
		/// <summary>
		/// Equals GetType(), so inherited calls dispatch virtually to the Java object's own
		/// methods.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DataChunkInvoker); }
		}

		[Register ("consume", "([BI)V", "GetConsume_arrayBIHandler")]
		protected override unsafe void Consume (byte[] p0, int p1)
		{
			if (id_consume_arrayBI == IntPtr.Zero)
				id_consume_arrayBI = JNIEnv.GetMethodID (class_ref, "consume", "([BI)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JNIEnv.CallVoidMethod (Handle, id_consume_arrayBI, new JValue (native_p0), new JValue (p1));
			} finally {
				if (p0 != null) {
					// The copy back has to run before DeleteLocalRef frees the Java array, and it
					// runs even when the call throws.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
