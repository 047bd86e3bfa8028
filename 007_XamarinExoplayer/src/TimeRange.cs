/*
 * Wraps an existing Java TimeRange object so managed code can read and write its int type field
 * over JNI. The only constructor takes a Java handle, so every instance wraps a Java object
 * created outside this class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/TimeRange", DoNotGenerateAcw=true)]
	public sealed class TimeRange : global::Java.Lang.Object {

		static IntPtr type_jfieldId;
		[global::Android.Runtime.Register ("type")]
		public int Type {
			get {
				// The field ID is found through class_ref on first access and stored in
				// type_jfieldId, which the getter and setter share, so later accesses go straight
				// to the JNI read or write.
				if (type_jfieldId == IntPtr.Zero)
					type_jfieldId = JNIEnv.GetFieldID (class_ref, "type", "I");
				return JNIEnv.GetIntField (Handle, type_jfieldId);
			}
			set {
				if (type_jfieldId == IntPtr.Zero)
					type_jfieldId = JNIEnv.GetFieldID (class_ref, "type", "I");
				try {
					JNIEnv.SetField (Handle, type_jfieldId, value);
				} finally {
				}
			}
		}

		[Register ("TYPE_SNAPSHOT")]
		public const int TypeSnapshot = (int) 0;

		internal TimeRange (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/TimeRange", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TimeRange); }
		}

		static IntPtr id_ctor_IJJ;
		static IntPtr id_getCurrentBoundsMs_arrayJ;
		static IntPtr id_getCurrentBoundsUs_arrayJ;
	}
}
