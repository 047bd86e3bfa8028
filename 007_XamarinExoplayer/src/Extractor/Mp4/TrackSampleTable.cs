/*
 * Exposes the Java TrackSampleTable's public fields to managed code as properties that read and
 * write the Java object through JNI: per-sample flags, offsets, sizes, timestampsUs and the sample
 * count. Each property looks up its Java field ID on first use and caches it in a static field.
 * The lookup resolves the Java class through class_ref, which caches the class handle in turn.
 * Array getters take over the local reference returned by the field read. Array setters build a
 * temporary local reference from the managed list and release it after the write.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Extractor.Mp4
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.extractor.mp4']/class[@name='TrackSampleTable']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/mp4/TrackSampleTable", DoNotGenerateAcw=true)]
	public sealed class TrackSampleTable : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.mp4']/class[@name='TrackSampleTable']/field[@name='NO_SAMPLE']"
		[Register ("NO_SAMPLE")]
		public const int NoSample = (int) -1;

		/// <summary>
		/// Cached JNI field ID for flags; it stays zero until the first get or set looks it up, and
		/// every later access reuses it.
		/// </summary>
		static IntPtr flags_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.mp4']/class[@name='TrackSampleTable']/field[@name='flags']"
		[Register ("flags")]
		public global::System.Collections.Generic.IList<int> Flags {
			get {
				// The "[I" signature must match the Java int[] field, or GetFieldID finds nothing
				// for the name and type.
				if (flags_jfieldId == IntPtr.Zero)
					flags_jfieldId = JNIEnv.GetFieldID (class_ref, "flags", "[I");
				// GetObjectField returns a new local reference, and TransferLocalRef hands it to
				// the returned list so it is released once rather than leaked.
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (JNIEnv.GetObjectField (Handle, flags_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (flags_jfieldId == IntPtr.Zero)
					flags_jfieldId = JNIEnv.GetFieldID (class_ref, "flags", "[I");
			// The managed list becomes a Java int[] local reference. The finally below deletes it
			// whether or not SetField throws, so repeated sets do not build up local references.
			IntPtr native_value = global::Android.Runtime.JavaArray<int>.ToLocalJniHandle (value);				try {
					JNIEnv.SetField (Handle, flags_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr offsets_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.mp4']/class[@name='TrackSampleTable']/field[@name='offsets']"
		[Register ("offsets")]
		public global::System.Collections.Generic.IList<long> Offsets {
			get {
				if (offsets_jfieldId == IntPtr.Zero)
					offsets_jfieldId = JNIEnv.GetFieldID (class_ref, "offsets", "[J");
				// Same pattern as Flags with the "[J" (long[]) signature; ownership of the local
				// reference passes to the returned list.
				return global::Android.Runtime.JavaArray<long>.FromJniHandle (JNIEnv.GetObjectField (Handle, offsets_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (offsets_jfieldId == IntPtr.Zero)
					offsets_jfieldId = JNIEnv.GetFieldID (class_ref, "offsets", "[J");
			IntPtr native_value = global::Android.Runtime.JavaArray<long>.ToLocalJniHandle (value);				try {
					JNIEnv.SetField (Handle, offsets_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr sampleCount_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.mp4']/class[@name='TrackSampleTable']/field[@name='sampleCount']"
		[Register ("sampleCount")]
		public int SampleCount {
			get {
				if (sampleCount_jfieldId == IntPtr.Zero)
					sampleCount_jfieldId = JNIEnv.GetFieldID (class_ref, "sampleCount", "I");
				// A primitive int field, so the value comes back directly with no reference to
				// manage.
				return JNIEnv.GetIntField (Handle, sampleCount_jfieldId);
			}
			set {
				if (sampleCount_jfieldId == IntPtr.Zero)
					sampleCount_jfieldId = JNIEnv.GetFieldID (class_ref, "sampleCount", "I");
				try {
					// Setting a primitive needs no conversion and creates no local reference, so
					// there is nothing to release afterwards.
					JNIEnv.SetField (Handle, sampleCount_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr sizes_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.mp4']/class[@name='TrackSampleTable']/field[@name='sizes']"
		[Register ("sizes")]
		public global::System.Collections.Generic.IList<int> Sizes {
			get {
				if (sizes_jfieldId == IntPtr.Zero)
					sizes_jfieldId = JNIEnv.GetFieldID (class_ref, "sizes", "[I");
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (JNIEnv.GetObjectField (Handle, sizes_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (sizes_jfieldId == IntPtr.Zero)
					sizes_jfieldId = JNIEnv.GetFieldID (class_ref, "sizes", "[I");
			IntPtr native_value = global::Android.Runtime.JavaArray<int>.ToLocalJniHandle (value);				try {
					JNIEnv.SetField (Handle, sizes_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr timestampsUs_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.mp4']/class[@name='TrackSampleTable']/field[@name='timestampsUs']"
		[Register ("timestampsUs")]
		public global::System.Collections.Generic.IList<long> TimestampsUs {
			get {
				if (timestampsUs_jfieldId == IntPtr.Zero)
					timestampsUs_jfieldId = JNIEnv.GetFieldID (class_ref, "timestampsUs", "[J");
				// Timestamps share the long[] signature with offsets, but a field ID belongs to
				// one named field, hence the separate cached static.
				return global::Android.Runtime.JavaArray<long>.FromJniHandle (JNIEnv.GetObjectField (Handle, timestampsUs_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (timestampsUs_jfieldId == IntPtr.Zero)
					timestampsUs_jfieldId = JNIEnv.GetFieldID (class_ref, "timestampsUs", "[J");
			IntPtr native_value = global::Android.Runtime.JavaArray<long>.ToLocalJniHandle (value);				try {
					JNIEnv.SetField (Handle, timestampsUs_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass resolves the Java class on first use and keeps its handle in
		/// java_class_handle. The new modifier hides the base members of the same name, so field
		/// lookups here use this class's own Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/extractor/mp4/TrackSampleTable", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TrackSampleTable); }
		}

		/// <summary>
		/// The only constructor, and it is internal: it wraps an existing Java instance, with
		/// transfer stating whether the wrapper takes over the given reference.
		/// </summary>
		internal TrackSampleTable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_getIndexOfEarlierOrEqualSynchronizationSample_J;

		static IntPtr id_getIndexOfLaterOrEqualSynchronizationSample_J;

	}
}
