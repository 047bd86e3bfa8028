/*
 * Exposes the four fields of a Java loader-state object as C# properties that read and write the
 * Java object directly through JNI, so no value is held on the managed side. Each property looks
 * up its field ID on first access, caches it in a static, and reuses it for both getter and
 * setter. Field lookups go through class_ref, which resolves the Java class once and stores it in
 * java_class_handle.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer
{
	public sealed partial class DefaultLoadControl
	{
		[global::Android.Runtime.Register ("com/google/android/exoplayer/DefaultLoadControl$LoaderState", DoNotGenerateAcw = true)]
		public class LoaderState : global::Java.Lang.Object
		{
			static IntPtr bufferSizeContribution_jfieldId;
			static IntPtr bufferState_jfieldId;
			static IntPtr loading_jfieldId;
			static IntPtr nextLoadPositionUs_jfieldId;

			internal static IntPtr java_class_handle;

			static IntPtr id_ctor_I;

			/// <summary>
			/// Wraps an existing Java object handle, and transfer decides whether this wrapper
			/// takes ownership of the reference.
			/// </summary>
			protected LoaderState (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register ("bufferSizeContribution")]
			public int BufferSizeContribution {
				get {
					// The "I" signature marks a Java int field. The getter and setter share one
					// cached ID, so whichever of them runs first performs the lookup.
					if (bufferSizeContribution_jfieldId == IntPtr.Zero)
						bufferSizeContribution_jfieldId = JNIEnv.GetFieldID (class_ref, "bufferSizeContribution", "I");
					return JNIEnv.GetIntField (((global::Java.Lang.Object) this).Handle, bufferSizeContribution_jfieldId);
				}
				set {
					if (bufferSizeContribution_jfieldId == IntPtr.Zero)
						bufferSizeContribution_jfieldId = JNIEnv.GetFieldID (class_ref, "bufferSizeContribution", "I");
					JNIEnv.SetField (((global::Java.Lang.Object) this).Handle, bufferSizeContribution_jfieldId, value);
				}
			}

			[global::Android.Runtime.Register ("bufferState")]
			public int BufferState {
				get {
					// Reads and writes go straight to the Java object, so a value set here is
					// visible to Java code at once.
					if (bufferState_jfieldId == IntPtr.Zero)
						bufferState_jfieldId = JNIEnv.GetFieldID (class_ref, "bufferState", "I");
					return JNIEnv.GetIntField (((global::Java.Lang.Object) this).Handle, bufferState_jfieldId);
				}
				set {
					if (bufferState_jfieldId == IntPtr.Zero)
						bufferState_jfieldId = JNIEnv.GetFieldID (class_ref, "bufferState", "I");
					JNIEnv.SetField (((global::Java.Lang.Object) this).Handle, bufferState_jfieldId, value);
				}
			}

			[global::Android.Runtime.Register ("loading")]
			public bool Loading {
				get {
					// "Z" is the JNI signature for a Java boolean.
					if (loading_jfieldId == IntPtr.Zero)
						loading_jfieldId = JNIEnv.GetFieldID (class_ref, "loading", "Z");
					return JNIEnv.GetBooleanField (((global::Java.Lang.Object) this).Handle, loading_jfieldId);
				}
				set {
					if (loading_jfieldId == IntPtr.Zero)
						loading_jfieldId = JNIEnv.GetFieldID (class_ref, "loading", "Z");
					JNIEnv.SetField (((global::Java.Lang.Object) this).Handle, loading_jfieldId, value);
				}
			}

			[global::Android.Runtime.Register ("nextLoadPositionUs")]
			public long NextLoadPositionUs {
				get {
					// "J" is the JNI signature for a Java long, which matches the 64-bit C# long.
					if (nextLoadPositionUs_jfieldId == IntPtr.Zero)
						nextLoadPositionUs_jfieldId = JNIEnv.GetFieldID (class_ref, "nextLoadPositionUs", "J");
					return JNIEnv.GetLongField (((global::Java.Lang.Object) this).Handle, nextLoadPositionUs_jfieldId);
				}
				set {
					if (nextLoadPositionUs_jfieldId == IntPtr.Zero)
						nextLoadPositionUs_jfieldId = JNIEnv.GetFieldID (class_ref, "nextLoadPositionUs", "J");
					JNIEnv.SetField (((global::Java.Lang.Object) this).Handle, nextLoadPositionUs_jfieldId, value);
				}
			}

			internal static IntPtr class_ref {
				// The ref overload stores the class handle on the first lookup and returns the
				// stored handle afterwards.
				get { return JNIEnv.FindClass ("com/google/android/exoplayer/DefaultLoadControl$LoaderState", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (LoaderState); }
			}
		}
	}
}
