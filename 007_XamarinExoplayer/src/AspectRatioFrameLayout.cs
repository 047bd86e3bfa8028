/*
 * Wraps a Java frame layout class so .NET code can use instances made on the Java side as an
 * Android FrameLayout. The Java class is found by name and cached in a static handle, and the
 * threshold overrides point base-class JNI calls at that class.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Xamarin.Exoplayer
{
    [Register("com/google/android/exoplayer/AspectRatioFrameLayout", DoNotGenerateAcw=true)]
    public sealed class AspectRatioFrameLayout : Android.Widget.FrameLayout
    {

        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
        get { return JNIEnv.FindClass ("com/google/android/exoplayer/AspectRatioFrameLayout", ref java_class_handle); }
        }

        /// <summary>
        /// Wraps an existing Java object reference, and the transfer value says who owns that JNI
        /// handle.
        /// </summary>
        internal AspectRatioFrameLayout (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Landroid_content_Context_;
        static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
        static IntPtr id_setAspectRatio_F;
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (AspectRatioFrameLayout); }
        }
    }
}
