/*
 * Wraps a Java audio-capabilities object and exposes its maximum channel count as a property read
 * through JNI. The Java class and the method ID are each looked up on first use and cached in
 * static fields, so later reads skip the lookup.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace Xamarin.Exoplayer.Audio
{
	[Register ("com/google/android/exoplayer/audio/AudioCapabilities", DoNotGenerateAcw = true)]
	public sealed class AudioCapabilities : Java.Lang.Object
	{

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/google/android/exoplayer/audio/AudioCapabilities", ref java_class_handle); }
		}

		internal AudioCapabilities (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_arrayII;
		static IntPtr id_getMaxChannelCount;
		static IntPtr id_supportsEncoding_I;
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (AudioCapabilities); }
		}
		public int MaxChannelCount {
			[Register ("getMaxChannelCount", "()I", "GetGetMaxChannelCountHandler")]
			get {
				// A zero ID means the method has not been resolved yet; the signature "()I" names
				// a no-argument method returning int.
				if (id_getMaxChannelCount == IntPtr.Zero)
					id_getMaxChannelCount = JNIEnv.GetMethodID (class_ref, "getMaxChannelCount", "()I");
				try {
					// Invokes the Java method on the object behind this wrapper's Handle.
					return JNIEnv.CallIntMethod (Handle, id_getMaxChannelCount);
				} finally {
				}
			}
		}
	}
}
