/*
 * Wraps a Java TrackInfo object and exposes its long durationUs and String mimeType fields as
 * read/write properties that go straight to the Java object over JNI. Each field ID is looked up
 * on first use and cached in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/TrackInfo", DoNotGenerateAcw=true)]
	public sealed class TrackInfo : global::Java.Lang.Object {

		static IntPtr durationUs_jfieldId;
		[global::Android.Runtime.Register ("durationUs")]
		public long DurationUs {
			get {
				if (durationUs_jfieldId == IntPtr.Zero)
					durationUs_jfieldId = JNIEnv.GetFieldID (class_ref, "durationUs", "J");
				return JNIEnv.GetLongField (Handle, durationUs_jfieldId);
			}
			set {
				if (durationUs_jfieldId == IntPtr.Zero)
					durationUs_jfieldId = JNIEnv.GetFieldID (class_ref, "durationUs", "J");
				try {
					JNIEnv.SetField (Handle, durationUs_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr mimeType_jfieldId;
		[global::Android.Runtime.Register ("mimeType")]
		public string MimeType {
			get {
				if (mimeType_jfieldId == IntPtr.Zero)
					mimeType_jfieldId = JNIEnv.GetFieldID (class_ref, "mimeType", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mimeType_jfieldId);
				// GetString turns the returned local reference into a managed string, and
				// TransferLocalRef makes it release that reference, so repeated reads do not pile
				// up local references.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mimeType_jfieldId == IntPtr.Zero)
					mimeType_jfieldId = JNIEnv.GetFieldID (class_ref, "mimeType", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, mimeType_jfieldId, native_value);
				} finally {
					// The local reference from NewString is freed here even if SetField throws.
					// The Java field holds its own reference to the string, so deleting this one
					// does not clear the field.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal TrackInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/TrackInfo", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TrackInfo); }
		}

		static IntPtr id_ctor_Ljava_lang_String_J;
	}
}
