/*
 * Binds the Java RedactVideoFilter class for .NET. Only the protected wrapping constructor is
 * declared, so instances come from existing Java references. FilterString forwards to Java
 * getFilterString, and the static handler lets Java reach a managed override. The class handle and
 * method ID are cached in statics after the first lookup.
 */
using System;
using Android.Runtime;

namespace Org.Ffmpeg.Android.Filters
{
    [Register("org/ffmpeg/android/filters/RedactVideoFilter", DoNotGenerateAcw=true)]
    public class RedactVideoFilter : VideoFilter
    {
        /// <summary>
        /// Wraps an existing Java object; transfer decides who owns the reference.
        /// </summary>
        protected RedactVideoFilter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref
        {
            // The resolved class is cached in java_class_handle through the ref argument.
            get { return JNIEnv.FindClass("org/ffmpeg/android/filters/RedactVideoFilter", ref java_class_handle); }
        }

        static IntPtr id_ctor_Ljava_io_File_;
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(RedactVideoFilter); }
        }

        /// <summary>
        /// Creates the Java-to-managed callback delegate only once; the Register attribute on
        /// FilterString names this method.
        /// </summary>
        static Delegate GetGetFilterStringHandler()
        {
            if (cb_getFilterString == null)
                cb_getFilterString = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetFilterString));
            return cb_getFilterString;
        }

        static IntPtr n_GetFilterString (IntPtr jnienv, IntPtr native__this)
        {
            // The caller keeps ownership of native__this, so DoNotTransfer is used.
            var __this = GetObject<RedactVideoFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.FilterString);
        }
#pragma warning disable 0169
        static Delegate cb_getFilterString;
#pragma warning restore 0169

        static IntPtr id_getFilterString;
        public override string FilterString
        {
            [Register ("getFilterString", "()Ljava/lang/String;", "GetGetFilterStringHandler")]
            get {
                if (id_getFilterString == IntPtr.Zero)
                    id_getFilterString = JNIEnv.GetMethodID (class_ref, "getFilterString", "()Ljava/lang/String;");

                try {

                    // A virtual call is used for the exact type. For subclasses, a nonvirtual call
                    // targets this Java class so a managed override is not entered again.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFilterString), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFilterString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

    }
}
