/*
 * Wraps the Java InitializationException nested in the audio track class, with read and write
 * access to its int field audioTrackState.
 */
using Android.Runtime;
using System;
using Android.Media;

namespace Xamarin.Exoplayer.Audio {
    public partial class AudioTrack {
        /// <summary>
        /// Sealed with only an internal constructor, so managed code gets instances only by
        /// wrapping existing Java exceptions.
        /// </summary>
        [Register ("com/google/android/exoplayer/audio/AudioTrack$InitializationException", DoNotGenerateAcw = true)]
        public sealed class InitializationException : Java.Lang.Exception {

            static IntPtr audioTrackState_jfieldId;
            internal static IntPtr java_class_handle;
            static IntPtr id_ctor_IIII;

            internal InitializationException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
            }

            /// <summary>
            /// Each get and set is a JNI access to the Java exception object. A set changes the
            /// Java field itself, so Java code holding the same exception sees the new value.
            /// </summary>
            [Register ("audioTrackState")]
            public int AudioTrackState {
                get {
                    if (audioTrackState_jfieldId == IntPtr.Zero)
                        audioTrackState_jfieldId = JNIEnv.GetFieldID (class_ref, "audioTrackState", "I");
                    return JNIEnv.GetIntField (Handle, audioTrackState_jfieldId);
                }
                set {
                    if (audioTrackState_jfieldId == IntPtr.Zero)
                        audioTrackState_jfieldId = JNIEnv.GetFieldID (class_ref, "audioTrackState", "I");
                    JNIEnv.SetField (Handle, audioTrackState_jfieldId, value);
                }
            }

            /// <summary>
            /// The class reference is cached in java_class_handle after the first FindClass.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/google/android/exoplayer/audio/AudioTrack$InitializationException", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }

            protected override Type ThresholdType {
                get {
                    return typeof (InitializationException);
                }
            }
        }
    }

}
