/*
 * Binds the Java TransposeVideoFilter class for .NET. It exposes four integer constants from the
 * Java class and a FilterString property that calls Java getFilterString. A static handler lets
 * Java reach a managed override. Instances are only wrapped from existing Java references.
 */
using System;
using Android.Runtime;

namespace Org.Ffmpeg.Android.Filters
{
    [Register("org/ffmpeg/android/filters/TransposeVideoFilter", DoNotGenerateAcw=true)]
    public class TransposeVideoFilter : VideoFilter
    {
        /// <summary>
        /// The four constants copy the Java values and together take 0 to 3: clockwise is 1,
        /// counter-clockwise 2, clockwise with flip 3 and counter-clockwise with flip 0. As const
        /// fields, their values are compiled into calling code.
        /// </summary>
        [Register("NINETY_CLOCKWISE")]
        public const int NinetyClockwise = 1;

        [Register("NINETY_CLOCKWISE_AND_VERTICAL_FLIP")]
        public const int NinetyClockwiseAndVerticalFlip = 3;

        [Register("NINETY_COUNTER_CLOCKWISE")]
        public const int NinetyCounterClockwise = 2;

        [Register("NINETY_COUNTER_CLOCKWISE_AND_VERTICAL_FLIP")]
        public const int NinetyCounterClockwiseAndVerticalFlip = 0;

        /// <summary>
        /// The only declared constructor wraps an existing Java object; transfer sets who owns
        /// javaReference.
        /// </summary>
        protected TransposeVideoFilter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref
        {
            // FindClass stores the class in java_class_handle through ref, so the lookup runs
            // once.
            get { return JNIEnv.FindClass("org/ffmpeg/android/filters/TransposeVideoFilter", ref java_class_handle); }
        }

        static IntPtr id_ctor_I;
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(TransposeVideoFilter); }
        }

        /// <summary>
        /// The delegate is made once and reused for every Java call.
        /// </summary>
        static Delegate GetGetFilterStringHandler()
        {
            if (cb_getFilterString == null)
                cb_getFilterString = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetFilterString));
            return cb_getFilterString;
        }

        static IntPtr n_GetFilterString (IntPtr jnienv, IntPtr native__this)
        {
            // native__this belongs to the Java caller, so it is wrapped with DoNotTransfer.
            var __this = GetObject<TransposeVideoFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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

                    // When the exact type matches ThresholdType, a virtual call dispatches in
                    // Java. Otherwise a nonvirtual call on this class's Java method keeps a
                    // managed override from being called again; that method ID is not cached.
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
