/*
 * Binds the managed CryptoInfo wrapper to its Java class over JNI. The class reference and each
 * method ID are looked up once and kept in static fields. The FrameworkCryptoInfoV16 getter calls
 * the Java method and wraps the object it returns.
 */
using System;
using Context = Android.Content.Context;
using Android.Runtime;
using Android.Media;

namespace Xamarin.Exoplayer
{
	public sealed partial class CryptoInfo
	{
		static IntPtr id_ctor;

		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle on first use and returns the cached handle afterwards.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/CryptoInfo", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CryptoInfo); }
		}
		static IntPtr id_getFrameworkCryptoInfoV16;
		public global::Android.Media.MediaCodec.CryptoInfo FrameworkCryptoInfoV16 {
			[Register ("getFrameworkCryptoInfoV16", "()Landroid/media/MediaCodec$CryptoInfo;", "GetGetFrameworkCryptoInfoV16Handler")]
			get {
				// A zero ID means the method has not been resolved yet, so the lookup runs only on
				// the first call.
				if (id_getFrameworkCryptoInfoV16 == IntPtr.Zero)
					id_getFrameworkCryptoInfoV16 = JNIEnv.GetMethodID (class_ref, "getFrameworkCryptoInfoV16", "()Landroid/media/MediaCodec$CryptoInfo;");
				try {
					// TransferLocalRef hands the local reference from CallObjectMethod to the
					// returned wrapper, which becomes responsible for releasing it.
					return GetObject<global::Android.Media.MediaCodec.CryptoInfo> (JNIEnv.CallObjectMethod  (Handle, id_getFrameworkCryptoInfoV16), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_set_IarrayIarrayIarrayBarrayBI;

		static IntPtr id_setFromExtractorV16_Landroid_media_MediaExtractor_;
	}
}
