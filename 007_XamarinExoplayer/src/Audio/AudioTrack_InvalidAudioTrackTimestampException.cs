/*
 * Wraps the Java InvalidAudioTrackTimestampException. It derives from RuntimeException, which
 * makes it unchecked on the Java side, and adds only the class lookup that every binding needs.
 */
using Android.Runtime;
using System;
using Android.Media;

namespace Xamarin.Exoplayer.Audio {
    public partial class AudioTrack {
        /// <summary>
        /// Sealed with only an internal constructor, so instances come only from wrapping existing
        /// Java objects.
        /// </summary>
        [Register ("com/google/android/exoplayer/audio/AudioTrack$InvalidAudioTrackTimestampException", DoNotGenerateAcw = true)]
        public sealed class InvalidAudioTrackTimestampException : Java.Lang.RuntimeException {

            internal static IntPtr java_class_handle;
            static IntPtr id_ctor_Ljava_lang_String_;

            internal InvalidAudioTrackTimestampException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
            }

            /// <summary>
            /// Resolved once and cached in java_class_handle; the threshold overrides below return
            /// it and this type.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/google/android/exoplayer/audio/AudioTrack$InvalidAudioTrackTimestampException", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }

            protected override Type ThresholdType {
                get {
                    return typeof (InvalidAudioTrackTimestampException);
                }
            }
        }
    }

}
