/*
 * Lets managed code call a Java Representation object whose concrete Java type has no managed
 * subclass, by overriding its abstract properties with direct JNI calls. Each property getter
 * looks up its Java method ID once, caches it in a static field, then calls the method on the
 * wrapped Java instance and wraps the returned object.
 */
using Android.Runtime;
using System;

namespace Xamarin.Exoplayer.Dash.Mpd
{
    [Register ("com/google/android/exoplayer/dash/mpd/Representation", DoNotGenerateAcw=true)]
    internal class RepresentationInvoker : Representation
    {
        /// <summary>
        /// Cached JNI method ID for getIndex, shared by all instances; IntPtr.Zero means it has not
        /// been looked up yet.
        /// </summary>
        static IntPtr id_getIndex;

        public RepresentationInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        protected override Type ThresholdType
        {
            get { return typeof (RepresentationInvoker); }
        }

        public override IDashSegmentIndex Index
        {
            [Register ("getIndex", "()Lcom/google/android/exoplayer/dash/DashSegmentIndex;", "GetGetIndexHandler")]
            get
            {
                if (id_getIndex == IntPtr.Zero)
                    id_getIndex = JNIEnv.GetMethodID (class_ref, "getIndex", "()Lcom/google/android/exoplayer/dash/DashSegmentIndex;");
                try
                {
                    // CallObjectMethod returns a JNI local reference, and TransferLocalRef passes
                    // ownership of it to GetObject.
                    return GetObject<IDashSegmentIndex> (JNIEnv.CallObjectMethod (Handle, id_getIndex), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        static IntPtr id_getIndexUri;

        public override RangedUri IndexUri
        {
            [Register ("getIndexUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;", "GetGetIndexUriHandler")]
            get
            {
                // The lookup is made against class_ref, the Java Representation class.
                if (id_getIndexUri == IntPtr.Zero)
                    id_getIndexUri = JNIEnv.GetMethodID (class_ref, "getIndexUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;");
                try
                {
                    return GetObject<RangedUri> (JNIEnv.CallObjectMethod (Handle, id_getIndexUri), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }
    }
}
