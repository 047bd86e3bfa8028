/*
 * Calls a Java MediaCodecTrackRenderer object through JNI on behalf of the managed
 * MediaCodecTrackRenderer type. Each override finds its Java method ID on first use, keeps it in a
 * static field, and then invokes that method on Handle with every argument wrapped as a JValue.
 * The Java side does the work, and the results of doPrepare and processOutputBuffer come back
 * unchanged.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecTrackRenderer", DoNotGenerateAcw=true)]
	internal partial class MediaCodecTrackRendererInvoker : MediaCodecTrackRenderer {
		/// <summary>
		/// Holds the cached method ID for processOutputBuffer; it stays zero until
		/// ProcessOutputBuffer first runs.
		/// </summary>
		static IntPtr id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ;

		/// <summary>
		/// Wraps an existing Java renderer; transfer tells the base class whether it takes over the
		/// reference in handle.
		/// </summary>
		public MediaCodecTrackRendererInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Reports this invoker's own type to the base class as the managed type behind the Java
		/// instance.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (MediaCodecTrackRendererInvoker); }
		}

		static IntPtr id_seekTo_J;
		[Register ("seekTo", "(J)V", "GetSeekTo_JHandler")]
		protected override unsafe void SeekTo (long p0)
		{
			// Zero means the ID has not been looked up yet; later calls reuse the stored ID with
			// no further lookup.
			if (id_seekTo_J == IntPtr.Zero)
				id_seekTo_J = JNIEnv.GetMethodID (class_ref, "seekTo", "(J)V");
			JNIEnv.CallVoidMethod (Handle, id_seekTo_J, new JValue (p0));
		}

		static IntPtr id_doSomeWork_JJ;
		[Register ("doSomeWork", "(JJ)V", "GetDoSomeWork_JJHandler")]
		protected override unsafe void DoSomeWork (long p0, long p1)
		{
			if (id_doSomeWork_JJ == IntPtr.Zero)
				id_doSomeWork_JJ = JNIEnv.GetMethodID (class_ref, "doSomeWork", "(JJ)V");
			JNIEnv.CallVoidMethod (Handle, id_doSomeWork_JJ, new JValue (p0), new JValue (p1));
		}

		static IntPtr id_doPrepare_J;
		[Register ("doPrepare", "(J)I", "GetDoPrepare_JHandler")]
		protected override unsafe int DoPrepare (long p0)
		{
			if (id_doPrepare_J == IntPtr.Zero)
				id_doPrepare_J = JNIEnv.GetMethodID (class_ref, "doPrepare", "(J)I");
			return JNIEnv.CallIntMethod (Handle, id_doPrepare_J, new JValue (p0));
		}

		/// <summary>
		/// The JValue order must match the JNI signature: two longs, codec, buffer, buffer info,
		/// int, then bool.
		/// </summary>
		[Register ("processOutputBuffer", "(JJLandroid/media/MediaCodec;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;IZ)Z", "GetProcessOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZHandler")]
		protected override unsafe bool ProcessOutputBuffer (long p0, long p1, global::Android.Media.MediaCodec p2, global::Java.Nio.ByteBuffer p3, global::Android.Media.MediaCodec.BufferInfo p4, int p5, bool p6)
		{
			if (id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ == IntPtr.Zero)
				id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ = JNIEnv.GetMethodID (class_ref, "processOutputBuffer", "(JJLandroid/media/MediaCodec;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;IZ)Z");
			return JNIEnv.CallBooleanMethod (Handle, id_processOutputBuffer_JJLandroid_media_MediaCodec_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_IZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
		}
	}
}
