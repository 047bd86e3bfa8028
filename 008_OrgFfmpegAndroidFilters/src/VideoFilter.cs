/*
 * Binds the abstract Java VideoFilter base class that the other filter wrappers derive from. It
 * provides the shared constructor logic, the static Format call, and the abstract FilterString
 * that each subclass implements by calling Java getFilterString. VideoFilterInvoker gives a
 * concrete type for wrapping a Java VideoFilter reference whose exact class has no binding.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;
using Java.Util;

namespace Org.Ffmpeg.Android.Filters
{
    [Register("org/ffmpeg/android/filters/VideoFilter", DoNotGenerateAcw=true)]
    public abstract class VideoFilter : Java.Lang.Object
    {
        [Register(".ctor", "()V", "")]
        public VideoFilter() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle already exists, no new Java object is made.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // A managed subclass gets a Java instance of its own type, so Java calls can reach
                // its overrides.
                if (GetType () != typeof (VideoFilter)) {
                    SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                // The no-argument constructor ID is cached. SetHandle runs between the two
                // creation steps so the wrapper owns the reference before creation completes.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        /// <summary>
        /// Derived wrappers chain to this constructor when wrapping an existing Java object.
        /// </summary>
        protected VideoFilter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("org/ffmpeg/android/filters/VideoFilter", ref java_class_handle); }
        }

        static IntPtr id_ctor;
        static IntPtr id_format_Ljava_util_ArrayList_;
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(VideoFilter); }
        }

        static Delegate GetGetFilterStringHandler()
        {
            if (cb_getFilterString == null)
                cb_getFilterString = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetFilterString));
            return cb_getFilterString;
        }

        static IntPtr n_GetFilterString (IntPtr jnienv, IntPtr native__this)
        {
            var __this = GetObject<VideoFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.FilterString);
        }
#pragma warning disable 0169
        static Delegate cb_getFilterString;
#pragma warning restore 0169

        /// <summary>
        /// Copies strings into a Java ArrayList held as a local reference, then calls the static
        /// Java format method and returns its result as a .NET string.
        /// </summary>
        [Register("format", "(Ljava/util/ArrayList;)Ljava/lang/String;", "")]
        public static string Format(IList<string> strings)
        {
            if (id_format_Ljava_util_ArrayList_ == IntPtr.Zero)
                id_format_Ljava_util_ArrayList_ = JNIEnv.GetStaticMethodID(class_ref, "format", "(Ljava/util/ArrayList;)Ljava/lang/String;");
            IntPtr native_strings = JavaList<string>.ToLocalJniHandle(strings);
            try {
                IntPtr __ret = JNIEnv.CallStaticObjectMethod(class_ref, id_format_Ljava_util_ArrayList_, new JValue(native_strings));
                return JNIEnv.GetString(__ret, JniHandleOwnership.TransferLocalRef);
            } finally {
                // The list's local reference is freed even if the Java call throws.
                JNIEnv.DeleteLocalRef(native_strings);
            }
        }

        /// <summary>
        /// Each subclass implements this getter by calling its Java getFilterString. The connector
        /// in Register names the handler that routes Java calls to an override.
        /// </summary>
        public abstract string FilterString
        {
            [Register ("getFilterString", "()Ljava/lang/String;", "GetGetFilterStringHandler")]
            get;
        }
    }

    /// <summary>
    /// Registered under the same Java name as VideoFilter. It gives a concrete wrapper for Java
    /// objects, since VideoFilter is abstract.
    /// </summary>
    [global::Android.Runtime.Register ("org/ffmpeg/android/filters/VideoFilter", DoNotGenerateAcw=true)]
    internal class VideoFilterInvoker : VideoFilter {
        public VideoFilterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

        protected override Type ThresholdType {
            get { return typeof (VideoFilterInvoker); }
        }

        static IntPtr id_getFilterString;
        public override string FilterString {
            [Register ("getFilterString", "()Ljava/lang/String;", "GetGetFilterStringHandler")] get {
                // class_ref here is the inherited VideoFilter class. Its method ID dispatches
                // virtually to the Java object's actual getFilterString.
                if (id_getFilterString == IntPtr.Zero)
                    id_getFilterString = JNIEnv.GetMethodID (class_ref, "getFilterString", "()Ljava/lang/String;");

                try {
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getFilterString), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
    }
}
