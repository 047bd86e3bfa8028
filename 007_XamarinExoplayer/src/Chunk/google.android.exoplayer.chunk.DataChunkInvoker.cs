using System;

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
	}
}
