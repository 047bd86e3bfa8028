/*
 * Wraps the Java helper nested in the audio track class as an overridable managed type, so calls
 * can cross the bridge in both directions. Managed callers reach Java through the virtual members.
 * Each member calls the Java method virtually when the object is exactly this type, and
 * non-virtually on ThresholdClass when it is a managed subclass. Java reaches managed overrides
 * through the Register attributes, each of which names a Get...Handler connector. The connector
 * builds, once, a delegate to a static n_ method, and that method finds the managed peer and calls
 * the virtual member on it. The cb_ fields cache those delegates, and the id_ fields cache the
 * method IDs.
 */
using Android.Runtime;
using System;
using Android.Media;

namespace Xamarin.Exoplayer.Audio {
    public partial class AudioTrack {
        [Register ("com/google/android/exoplayer/audio/AudioTrack$AudioTrackUtil", DoNotGenerateAcw = true)]
        public partial class AudioTrackUtil : Java.Lang.Object {

            /// <summary>
            /// Field ID for the Java instance field that holds a platform android.media.AudioTrack.
            /// </summary>
            static IntPtr audioTrack_jfieldId;
            internal static IntPtr java_class_handle;

            /// <summary>
            /// Each cb_ delegate pairs with the id_ below it: cb_ serves calls from Java into
            /// managed overrides, and id_ serves calls from managed code into Java.
            /// </summary>
            static Delegate cb_getPlaybackHeadPosition;
            static IntPtr id_getPlaybackHeadPosition;
            static Delegate cb_getPlaybackHeadPositionUs;
            static IntPtr id_getPlaybackHeadPositionUs;
            static Delegate cb_getTimestampFramePosition;
            static IntPtr id_getTimestampFramePosition;
            static Delegate cb_getTimestampNanoTime;
            static IntPtr id_getTimestampNanoTime;
            static Delegate cb_overrideHasPendingData;
            static IntPtr id_overrideHasPendingData;
            static Delegate cb_reconfigure_Landroid_media_AudioTrack_Z;
            static IntPtr id_reconfigure_Landroid_media_AudioTrack_Z;
            static Delegate cb_updateTimestamp;
            static IntPtr id_updateTimestamp;

            /// <summary>
            /// The only constructor, and it wraps an existing Java object. Instances therefore
            /// reach managed code from Java or through a subclass constructor.
            /// </summary>
            protected AudioTrackUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
            }

            /// <summary>
            /// Protected, so only subclasses read or replace the Java field. Each get and set goes
            /// straight to the Java object, and nothing is cached.
            /// </summary>
            [Register ("audioTrack")]
            protected Android.Media.AudioTrack AudioTrack {
                get {
                    if (audioTrack_jfieldId == IntPtr.Zero)
                        audioTrack_jfieldId = JNIEnv.GetFieldID (class_ref, "audioTrack", "Landroid/media/AudioTrack;");
                    // GetObjectField returns a new local reference. TransferLocalRef lets
                    // GetObject take it over and reuse an existing managed wrapper for that Java
                    // object when one exists.
                    IntPtr value = JNIEnv.GetObjectField (Handle, audioTrack_jfieldId);
                    return Java.Lang.Object.GetObject<Android.Media.AudioTrack> (value, JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (audioTrack_jfieldId == IntPtr.Zero)
                        audioTrack_jfieldId = JNIEnv.GetFieldID (class_ref, "audioTrack", "Landroid/media/AudioTrack;");
                    // ToLocalJniHandle makes a local reference for the field write. The finally
                    // deletes it even if SetField throws, so repeated sets do not fill the JNI
                    // local reference table.
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, audioTrack_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/google/android/exoplayer/audio/AudioTrack$AudioTrackUtil", ref java_class_handle);
                }
            }

            /// <summary>
            /// Subclasses override this pair. The members below compare GetType() with
            /// ThresholdType to choose between virtual and non-virtual Java calls.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }

            protected override Type ThresholdType {
                get {
                    return typeof (AudioTrackUtil);
                }
            }

            /// <summary>
            /// Connector named in the Register attribute of PlaybackHeadPosition, with its delegate
            /// built once and kept in cb_getPlaybackHeadPosition. JNINativeWrapper.CreateDelegate
            /// wraps n_GetPlaybackHeadPosition so a managed exception is handed back to Java rather
            /// than escaping into native code.
            /// </summary>
            static Delegate GetGetPlaybackHeadPositionHandler () {
                if (cb_getPlaybackHeadPosition == null)
                    cb_getPlaybackHeadPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetPlaybackHeadPosition);
                return cb_getPlaybackHeadPosition;
            }

            /// <summary>
            /// Called from Java for a managed subclass that overrides the property. DoNotTransfer
            /// leaves the caller's reference alone. Reading through the virtual property lets the
            /// subclass override supply the value.
            /// </summary>
            static long n_GetPlaybackHeadPosition (IntPtr jnienv, IntPtr native__this) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.PlaybackHeadPosition;
            }

            /// <summary>
            /// Example: on a plain AudioTrackUtil, GetType() equals ThresholdType and Java is
            /// called virtually. On a managed subclass whose override calls base, the non-virtual
            /// call runs Java's own implementation, where a virtual call would route back into the
            /// override and recurse.
            /// </summary>
            public virtual long PlaybackHeadPosition {
                [Register ("getPlaybackHeadPosition", "()J", "GetGetPlaybackHeadPositionHandler")]
                get {
                    if (id_getPlaybackHeadPosition == IntPtr.Zero)
                        id_getPlaybackHeadPosition = JNIEnv.GetMethodID (class_ref, "getPlaybackHeadPosition", "()J");
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getPlaybackHeadPosition);
                    // The method ID for the non-virtual path is resolved against ThresholdClass on
                    // each call rather than being stored in id_getPlaybackHeadPosition.
                    return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPlaybackHeadPosition", "()J"));
                }
            }

            /// <summary>
            /// Same connector and one-time delegate caching, here for PlaybackHeadPositionUs.
            /// </summary>
            static Delegate GetGetPlaybackHeadPositionUsHandler () {
                if (cb_getPlaybackHeadPositionUs == null)
                    cb_getPlaybackHeadPositionUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetPlaybackHeadPositionUs);
                return cb_getPlaybackHeadPositionUs;
            }

            static long n_GetPlaybackHeadPositionUs (IntPtr jnienv, IntPtr native__this) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.PlaybackHeadPositionUs;
            }

            /// <summary>
            /// Same virtual or non-virtual choice as PlaybackHeadPosition. The Java long is
            /// returned with no conversion.
            /// </summary>
            public virtual long PlaybackHeadPositionUs {
                [Register ("getPlaybackHeadPositionUs", "()J", "GetGetPlaybackHeadPositionUsHandler")]
                get {
                    if (id_getPlaybackHeadPositionUs == IntPtr.Zero)
                        id_getPlaybackHeadPositionUs = JNIEnv.GetMethodID (class_ref, "getPlaybackHeadPositionUs", "()J");
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getPlaybackHeadPositionUs);
                    return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPlaybackHeadPositionUs", "()J"));
                }
            }

            /// <summary>
            /// Connector for TimestampFramePosition; AudioTrackUtilV19 keeps its own separate one.
            /// </summary>
            static Delegate GetGetTimestampFramePositionHandler () {
                if (cb_getTimestampFramePosition == null)
                    cb_getTimestampFramePosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimestampFramePosition);
                return cb_getTimestampFramePosition;
            }

            static long n_GetTimestampFramePosition (IntPtr jnienv, IntPtr native__this) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.TimestampFramePosition;
            }

            /// <summary>
            /// Overridden by AudioTrackUtilV19, which makes the same call through its own method ID
            /// and Java class.
            /// </summary>
            public virtual long TimestampFramePosition {
                [Register ("getTimestampFramePosition", "()J", "GetGetTimestampFramePositionHandler")]
                get {
                    if (id_getTimestampFramePosition == IntPtr.Zero)
                        id_getTimestampFramePosition = JNIEnv.GetMethodID (class_ref, "getTimestampFramePosition", "()J");
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getTimestampFramePosition);
                    return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimestampFramePosition", "()J"));
                }
            }

            static Delegate GetGetTimestampNanoTimeHandler () {
                if (cb_getTimestampNanoTime == null)
                    cb_getTimestampNanoTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimestampNanoTime);
                return cb_getTimestampNanoTime;
            }

            static long n_GetTimestampNanoTime (IntPtr jnienv, IntPtr native__this) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.TimestampNanoTime;
            }

            /// <summary>
            /// Also overridden in AudioTrackUtilV19. This body calls whichever Java
            /// getTimestampNanoTime the object's class resolves to.
            /// </summary>
            public virtual long TimestampNanoTime {
                [Register ("getTimestampNanoTime", "()J", "GetGetTimestampNanoTimeHandler")]
                get {
                    if (id_getTimestampNanoTime == IntPtr.Zero)
                        id_getTimestampNanoTime = JNIEnv.GetMethodID (class_ref, "getTimestampNanoTime", "()J");
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getTimestampNanoTime);
                    return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimestampNanoTime", "()J"));
                }
            }

            /// <summary>
            /// Connector for OverrideHasPendingData, returning a boolean to Java.
            /// </summary>
            static Delegate GetOverrideHasPendingDataHandler () {
                if (cb_overrideHasPendingData == null)
                    cb_overrideHasPendingData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OverrideHasPendingData);
                return cb_overrideHasPendingData;
            }

            static bool n_OverrideHasPendingData (IntPtr jnienv, IntPtr native__this) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.OverrideHasPendingData ();
            }

            /// <summary>
            /// Not overridden by AudioTrackUtilV19, so a V19 instance runs this body. Its
            /// ThresholdType is AudioTrackUtilV19, which matches GetType(), so the Java call stays
            /// virtual.
            /// </summary>
            [Register ("overrideHasPendingData", "()Z", "GetOverrideHasPendingDataHandler")]
            public virtual bool OverrideHasPendingData () {
                if (id_overrideHasPendingData == IntPtr.Zero)
                    id_overrideHasPendingData = JNIEnv.GetMethodID (class_ref, "overrideHasPendingData", "()Z");
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod (Handle, id_overrideHasPendingData);
                return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "overrideHasPendingData", "()Z"));
            }

            /// <summary>
            /// Uses Action rather than Func because the Java method returns void. The extra IntPtr
            /// carries the platform AudioTrack argument.
            /// </summary>
            static Delegate GetReconfigure_Landroid_media_AudioTrack_ZHandler () {
                if (cb_reconfigure_Landroid_media_AudioTrack_Z == null)
                    cb_reconfigure_Landroid_media_AudioTrack_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_Reconfigure_Landroid_media_AudioTrack_Z);
                return cb_reconfigure_Landroid_media_AudioTrack_Z;
            }

            /// <summary>
            /// Converts the incoming Java AudioTrack handle to its managed wrapper with
            /// DoNotTransfer, because that reference belongs to the Java caller. Both arguments
            /// then go to the virtual Reconfigure.
            /// </summary>
            static void n_Reconfigure_Landroid_media_AudioTrack_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var p0 = Java.Lang.Object.GetObject<Android.Media.AudioTrack> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.Reconfigure (p0, p1);
            }

            static Delegate GetUpdateTimestampHandler () {
                if (cb_updateTimestamp == null)
                    cb_updateTimestamp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_UpdateTimestamp);
                return cb_updateTimestamp;
            }

            /// <summary>
            /// Returns the override's boolean straight back to Java.
            /// </summary>
            static bool n_UpdateTimestamp (IntPtr jnienv, IntPtr native__this) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.UpdateTimestamp ();
            }

            /// <summary>
            /// Same dispatch as the other members; the boolean comes from Java's updateTimestamp
            /// unchanged.
            /// </summary>
            [Register ("updateTimestamp", "()Z", "GetUpdateTimestampHandler")]
            public virtual bool UpdateTimestamp () {
                if (id_updateTimestamp == IntPtr.Zero)
                    id_updateTimestamp = JNIEnv.GetMethodID (class_ref, "updateTimestamp", "()Z");
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod (Handle, id_updateTimestamp);
                return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateTimestamp", "()Z"));
            }

            /// <summary>
            /// new JValue(p0) passes the Java handle behind the platform AudioTrack wrapper, and p1
            /// goes as a JNI boolean. No local reference is created here, so nothing needs
            /// releasing after the call.
            /// </summary>
            [Register ("reconfigure", "(Landroid/media/AudioTrack;Z)V", "GetReconfigure_Landroid_media_AudioTrack_ZHandler")]
            public virtual unsafe void Reconfigure (global::Android.Media.AudioTrack p0, bool p1) {
                if (id_reconfigure_Landroid_media_AudioTrack_Z == IntPtr.Zero)
                    id_reconfigure_Landroid_media_AudioTrack_Z = JNIEnv.GetMethodID (class_ref, "reconfigure", "(Landroid/media/AudioTrack;Z)V");
                try {
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod (Handle, id_reconfigure_Landroid_media_AudioTrack_Z, new JValue (p0), new JValue (p1));
                    else
                        JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "reconfigure", "(Landroid/media/AudioTrack;Z)V"), new JValue (p0), new JValue (p1));
                } finally {
                }
            }
        }
    }

}
