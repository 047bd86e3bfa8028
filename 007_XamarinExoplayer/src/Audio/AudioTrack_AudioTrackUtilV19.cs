/*
 * Wraps the Java AudioTrackUtilV19 class as a managed subclass of AudioTrackUtil. It hides the
 * base class_ref and java_class_handle with its own statics, so lookups here go to the V19 Java
 * class. It overrides ThresholdClass and ThresholdType so that inherited members also dispatch
 * against V19. Separate cb_ and id_ caches serve the four members it overrides, and Java reaches
 * managed subclasses of this type through the V19 connectors named in its Register attributes.
 * Unlike the base, it has a public constructor that creates a new Java object.
 */
using Android.Runtime;
using System;
using Android.Media;

namespace Xamarin.Exoplayer.Audio {
    public partial class AudioTrack {
        [Register ("com/google/android/exoplayer/audio/AudioTrack$AudioTrackUtilV19", DoNotGenerateAcw = true)]
        public partial class AudioTrackUtilV19 : AudioTrack.AudioTrackUtil {

            /// <summary>
            /// Declared new, so the V19 class reference is cached apart from the base class
            /// reference.
            /// </summary>
            internal static new IntPtr java_class_handle;

            /// <summary>
            /// These IDs come from the V19 Java class and are kept apart from the base id_ fields,
            /// which hold IDs fetched from the base class.
            /// </summary>
            static IntPtr id_ctor;
            static Delegate cb_getTimestampFramePosition;
            static IntPtr id_getTimestampFramePosition;
            static Delegate cb_getTimestampNanoTime;
            static IntPtr id_getTimestampNanoTime;
            static Delegate cb_reconfigure_Landroid_media_AudioTrack_Z;
            static IntPtr id_reconfigure_Landroid_media_AudioTrack_Z;
            static Delegate cb_updateTimestamp;
            static IntPtr id_updateTimestamp;

            protected AudioTrackUtilV19 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
            }

            [Register (".ctor", "()V", "")]
            public AudioTrackUtilV19 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
                if (Handle != IntPtr.Zero)
                    return;

                // For a managed subclass, creation goes by GetType() and signature, so the runtime
                // builds that subclass's own Java wrapper class instead of a plain V19 object.
                if (GetType () != typeof (AudioTrackUtilV19)) {
                    SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
                    return;
                }

                // Direct creation of a plain V19 object, using this class's class_ref and cached
                // <init> ID. The local reference is handed to the wrapper as in the base pattern.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
            }

            /// <summary>
            /// Code written in this class, including the overrides, uses this reference. Inherited
            /// base bodies keep using the base class_ref for their cached IDs.
            /// </summary>
            internal static new IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/google/android/exoplayer/audio/AudioTrack$AudioTrackUtilV19", ref java_class_handle);
                }
            }

            /// <summary>
            /// Returning the V19 class and type makes inherited members such as
            /// PlaybackHeadPosition see GetType() equal to ThresholdType on a plain V19 object and
            /// call Java virtually. On a managed subclass, their non-virtual path resolves the
            /// method on the V19 Java class.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }

            protected override Type ThresholdType {
                get {
                    return typeof (AudioTrackUtilV19);
                }
            }

            /// <summary>
            /// Separate connector from the base one. A managed subclass of V19 that overrides
            /// TimestampFramePosition is reached through n_GetTimestampFramePosition here, which
            /// looks up its peer as AudioTrackUtilV19.
            /// </summary>
            static Delegate GetGetTimestampFramePositionHandler () {
                if (cb_getTimestampFramePosition == null)
                    cb_getTimestampFramePosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimestampFramePosition);
                return cb_getTimestampFramePosition;
            }

            static long n_GetTimestampFramePosition (IntPtr jnienv, IntPtr native__this) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtilV19> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.TimestampFramePosition;
            }

            /// <summary>
            /// Makes the same virtual or non-virtual choice as the base getter, but with this
            /// class's method ID and ThresholdClass.
            /// </summary>
            public override long TimestampFramePosition {
                [Register ("getTimestampFramePosition", "()J", "GetGetTimestampFramePositionHandler")]
                get {
                    if (id_getTimestampFramePosition == IntPtr.Zero)
                        id_getTimestampFramePosition = JNIEnv.GetMethodID (class_ref, "getTimestampFramePosition", "()J");
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getTimestampFramePosition);
                    return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimestampFramePosition", "()J"));
                }
            }

            /// <summary>
            /// Connector for TimestampNanoTime, cached in the V19 cb_ field instead of the base
            /// one.
            /// </summary>
            static Delegate GetGetTimestampNanoTimeHandler () {
                if (cb_getTimestampNanoTime == null)
                    cb_getTimestampNanoTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimestampNanoTime);
                return cb_getTimestampNanoTime;
            }

            static long n_GetTimestampNanoTime (IntPtr jnienv, IntPtr native__this) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtilV19> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.TimestampNanoTime;
            }

            /// <summary>
            /// Example: for a managed subclass of V19, GetType() differs from AudioTrackUtilV19, so
            /// the non-virtual call runs the V19 Java implementation rather than the subclass
            /// override.
            /// </summary>
            public override long TimestampNanoTime {
                [Register ("getTimestampNanoTime", "()J", "GetGetTimestampNanoTimeHandler")]
                get {
                    if (id_getTimestampNanoTime == IntPtr.Zero)
                        id_getTimestampNanoTime = JNIEnv.GetMethodID (class_ref, "getTimestampNanoTime", "()J");
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getTimestampNanoTime);
                    return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimestampNanoTime", "()J"));
                }
            }

            static Delegate GetReconfigure_Landroid_media_AudioTrack_ZHandler () {
                if (cb_reconfigure_Landroid_media_AudioTrack_Z == null)
                    cb_reconfigure_Landroid_media_AudioTrack_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_Reconfigure_Landroid_media_AudioTrack_Z);
                return cb_reconfigure_Landroid_media_AudioTrack_Z;
            }

            /// <summary>
            /// Both arguments are wrapped with DoNotTransfer because the references belong to the
            /// Java caller, then passed to the virtual Reconfigure.
            /// </summary>
            static void n_Reconfigure_Landroid_media_AudioTrack_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtilV19> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var p0 = Java.Lang.Object.GetObject<Android.Media.AudioTrack> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.Reconfigure (p0, p1);
            }

            static Delegate GetUpdateTimestampHandler () {
                if (cb_updateTimestamp == null)
                    cb_updateTimestamp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_UpdateTimestamp);
                return cb_updateTimestamp;
            }

            static bool n_UpdateTimestamp (IntPtr jnienv, IntPtr native__this) {
                var __this = Java.Lang.Object.GetObject<AudioTrackUtilV19> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.UpdateTimestamp ();
            }

            [Register ("updateTimestamp", "()Z", "GetUpdateTimestampHandler")]
            public override bool UpdateTimestamp () {
                if (id_updateTimestamp == IntPtr.Zero)
                    id_updateTimestamp = JNIEnv.GetMethodID (class_ref, "updateTimestamp", "()Z");
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod (Handle, id_updateTimestamp);
                return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateTimestamp", "()Z"));
            }

            [Register ("reconfigure", "(Landroid/media/AudioTrack;Z)V", "GetReconfigure_Landroid_media_AudioTrack_ZHandler")]
            public override unsafe void Reconfigure (global::Android.Media.AudioTrack p0, bool p1) {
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
