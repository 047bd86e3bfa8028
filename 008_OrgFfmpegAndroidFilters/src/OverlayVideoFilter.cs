/*
 * Binds a Java overlay filter class to .NET through JNI. The OverlayFile, XParam and YParam
 * properties read and write the Java object's instance fields directly by field ID. FilterString
 * calls the Java getFilterString method, and a static handler lets Java calls reach a managed
 * override. Field IDs, method IDs and the class handle are looked up on first use and cached in
 * static fields. Instances are either wrapped from an existing Java reference or created through
 * the public no-argument constructor.
 */
using System;
using Android.Runtime;
using Java.IO;
using Java.Lang;
using Java.Util;

namespace Org.Ffmpeg.Android.Filters
{
    [Register("org/ffmpeg/android/filters/OverlayVideoFilter", DoNotGenerateAcw=true)]
    public class OverlayVideoFilter : VideoFilter
    {
        [Register("overlayFile")]
        public File OverlayFile
        {
            get
            {
                // The field ID is cached in a static shared by the getter and setter, so whichever
                // runs first does the lookup.
                if (overlayFile_jfieldId == IntPtr.Zero)
                    overlayFile_jfieldId = JNIEnv.GetFieldID(class_ref, "overlayFile", "Ljava/io/File;");
                IntPtr __ret = JNIEnv.GetObjectField(Handle, overlayFile_jfieldId);
                // TransferLocalRef passes ownership of the local reference from GetObjectField to
                // the returned wrapper, so it is not deleted here.
                return Java.Lang.Object.GetObject<Java.IO.File>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (overlayFile_jfieldId == IntPtr.Zero)
                    overlayFile_jfieldId = JNIEnv.GetFieldID(class_ref, "overlayFile", "Ljava/io/File;");
                // A local JNI reference is made for the value. The finally deletes it even if
                // SetField throws, so repeated sets do not pile up local references.
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try {
                    JNIEnv.SetField(Handle, overlayFile_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        [Register("xParam")]
        public string XParam
        {
            get
            {
                if (xParam_jfieldId == IntPtr.Zero)
                    xParam_jfieldId = JNIEnv.GetFieldID(class_ref, "xParam", "Ljava/lang/String;");
                IntPtr __ret = JNIEnv.GetObjectField(Handle, xParam_jfieldId);
                // GetString turns the Java string into a .NET string and releases the local
                // reference it was given.
                return JNIEnv.GetString(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (xParam_jfieldId == IntPtr.Zero)
                    xParam_jfieldId = JNIEnv.GetFieldID(class_ref, "xParam", "Ljava/lang/String;");
                // NewString creates a Java string as a local reference. Once SetField has stored
                // the string in the field, the local reference is no longer needed, so it is freed
                // in finally.
                IntPtr native_value = JNIEnv.NewString(value);
                try {
                    JNIEnv.SetField(Handle, xParam_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        [Register("yParam")]
        public string YParam
        {
            get
            {
                if (yParam_jfieldId == IntPtr.Zero)
                    yParam_jfieldId = JNIEnv.GetFieldID(class_ref, "yParam", "Ljava/lang/String;");
                IntPtr __ret = JNIEnv.GetObjectField(Handle, yParam_jfieldId);
                return JNIEnv.GetString(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (yParam_jfieldId == IntPtr.Zero)
                    yParam_jfieldId = JNIEnv.GetFieldID(class_ref, "yParam", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString(value);
                try {
                    JNIEnv.SetField(Handle, yParam_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Wraps an existing Java object. The transfer value tells the base class who owns
        /// javaReference.
        /// </summary>
        protected OverlayVideoFilter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref
        {
            // FindClass writes the resolved class into java_class_handle by ref, so later calls
            // reuse it.
            get { return JNIEnv.FindClass("org/ffmpeg/android/filters/OverlayVideoFilter", ref java_class_handle); }
        }

        static IntPtr id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_;
        static IntPtr id_ctor_Ljava_io_File_II;
        static IntPtr id_ctor;
        static IntPtr overlayFile_jfieldId;
        static IntPtr xParam_jfieldId;
        static IntPtr yParam_jfieldId;
        /// <summary>
        /// ThresholdClass and ThresholdType name the Java class and the .NET type this wrapper
        /// stands for. FilterString compares against them to choose a virtual or a nonvirtual call.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(OverlayVideoFilter); }
        }

        /// <summary>
        /// The callback delegate is built once. The connector name in FilterString's Register
        /// attribute refers to this method.
        /// </summary>
        static Delegate GetGetFilterStringHandler()
        {
            if (cb_getFilterString == null)
                cb_getFilterString = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetFilterString));
            return cb_getFilterString;
        }

        /// <summary>
        /// Runs when Java calls getFilterString. It wraps native__this without taking ownership and
        /// returns the managed FilterString as a new Java string.
        /// </summary>
        static IntPtr n_GetFilterString (IntPtr jnienv, IntPtr native__this)
        {
            var __this = GetObject<OverlayVideoFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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

                    // When the object's exact type is this class, a virtual call reaches the Java
                    // implementation. For a managed subclass, a virtual call could come back
                    // through n_GetFilterString into the override. A nonvirtual call on
                    // ThresholdClass avoids that; its method ID is looked up on each call.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFilterString), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFilterString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        [Register(".ctor", "()V", "")]
        public OverlayVideoFilter() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If the handle is already set, no Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // For a managed subclass, the Java instance is created from the subclass's own
                // type, and the return skips the path for this exact class.
                if (GetType () != typeof (OverlayVideoFilter)) {
                    SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                // The constructor ID is cached. SetHandle sits between StartCreateInstance and
                // FinishCreateInstance so the wrapper holds the handle before the creation
                // finishes.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

    }
}
