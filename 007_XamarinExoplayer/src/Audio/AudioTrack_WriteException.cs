/*
 * Wraps the Java WriteException nested in the audio track class and exposes its int field
 * errorCode for reading and writing.
 */
using Android.Runtime;
using System;
using Android.Media;

namespace Xamarin.Exoplayer.Audio {
    public partial class AudioTrack {
        /// <summary>
        /// Sealed with only an internal constructor, so managed code obtains instances only by
        /// wrapping existing Java exceptions.
        /// </summary>
        [Register ("com/google/android/exoplayer/audio/AudioTrack$WriteException", DoNotGenerateAcw = true)]
        public sealed class WriteException : Java.Lang.Exception {

            static IntPtr errorCode_jfieldId;
            internal static IntPtr java_class_handle;
            static IntPtr id_ctor_I;

            internal WriteException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
            }

            /// <summary>
            /// Reads and writes go directly to the Java field on every access. Nothing is copied,
            /// so a set is visible to Java code holding the same exception.
            /// </summary>
            [Register ("errorCode")]
            public int ErrorCode {
                get {
                    if (errorCode_jfieldId == IntPtr.Zero)
                        errorCode_jfieldId = JNIEnv.GetFieldID (class_ref, "errorCode", "I");
                    return JNIEnv.GetIntField (Handle, errorCode_jfieldId);
                }
                set {
                    if (errorCode_jfieldId == IntPtr.Zero)
                        errorCode_jfieldId = JNIEnv.GetFieldID (class_ref, "errorCode", "I");
                    JNIEnv.SetField (Handle, errorCode_jfieldId, value);
                }
            }

            /// <summary>
            /// FindClass caches the class reference in java_class_handle on first use.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/google/android/exoplayer/audio/AudioTrack$WriteException", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }

            protected override Type ThresholdType {
                get {
                    return typeof (WriteException);
                }
            }
        }
    }

}
