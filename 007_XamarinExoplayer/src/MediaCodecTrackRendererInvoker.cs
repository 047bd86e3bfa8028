using System;
using Android.Runtime;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecTrackRenderer", DoNotGenerateAcw=true)]
	internal partial class MediaCodecTrackRendererInvoker : MediaCodecTrackRenderer {
		static IntPtr id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ;

		/// <summary>
		/// Wraps an existing Java renderer handle; transfer decides whether this wrapper takes over
		/// the JNI reference.
		/// </summary>
		public MediaCodecTrackRendererInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Tells the binding runtime this invoker type is the boundary for its method lookups.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (MediaCodecTrackRendererInvoker); }
		}
	}
}
