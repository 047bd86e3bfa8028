/*
 * Exposes the six public fields of the Java CryptoInfo object as managed properties over JNI. Each
 * accessor resolves its field ID on first use and caches it in a static field shared by all
 * instances, using the class reference from the companion partial class. Int fields go straight
 * through GetIntField and SetField. Byte and int array fields pass through JavaArray conversions,
 * and their setters release the temporary local reference they create. The public constructor
 * creates the Java instance unless a handle is already set.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Xamarin.Exoplayer
{
	[global::Android.Runtime.Register ("com/google/android/exoplayer/CryptoInfo", DoNotGenerateAcw=true)]
	public sealed partial class CryptoInfo : global::Java.Lang.Object {
		static IntPtr iv_jfieldId;
		static IntPtr key_jfieldId;
		static IntPtr mode_jfieldId;
		static IntPtr numBytesOfClearData_jfieldId;
		static IntPtr numBytesOfEncryptedData_jfieldId;
		static IntPtr numSubSamples_jfieldId;
		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes ownership of the
		/// reference.
		/// </summary>
		internal CryptoInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CryptoInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, so no new instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (CryptoInfo)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef );
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// id_ctor is the no-argument constructor ID, looked up once with the JNI
				// descriptor ()V.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance allocates the Java object and FinishCreateInstance then runs
				// its constructor; TransferLocalRef lets SetHandle take over the local reference.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		[Register ("iv")]
		public global::System.Collections.Generic.IList<byte> Iv {
			get {
				if (iv_jfieldId == IntPtr.Zero)
					iv_jfieldId = JNIEnv.GetFieldID (class_ref, "iv", "[B");
				// The Java array comes back as a local reference, and TransferLocalRef gives
				// ownership of it to the returned list.
				return JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, iv_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (iv_jfieldId == IntPtr.Zero)
					iv_jfieldId = JNIEnv.GetFieldID (class_ref, "iv", "[B");
				// The managed list becomes a new Java byte array held by a local reference. It is
				// deleted in finally so it is released even if SetField throws, while the Java
				// field keeps its own reference to the array.
				IntPtr local_value = JavaArray<byte>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, iv_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		[Register ("key")]
		public global::System.Collections.Generic.IList<byte> Key {
			get {
				if (key_jfieldId == IntPtr.Zero)
					key_jfieldId = JNIEnv.GetFieldID (class_ref, "key", "[B");
				return JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, key_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (key_jfieldId == IntPtr.Zero)
					key_jfieldId = JNIEnv.GetFieldID (class_ref, "key", "[B");
				IntPtr local_value = JavaArray<byte>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, key_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		[Register ("mode")]
		public int Mode {
			get {
				if (mode_jfieldId == IntPtr.Zero)
					mode_jfieldId = JNIEnv.GetFieldID (class_ref, "mode", "I");
				return JNIEnv.GetIntField (Handle, mode_jfieldId);
			}
			set {
				if (mode_jfieldId == IntPtr.Zero)
					mode_jfieldId = JNIEnv.GetFieldID (class_ref, "mode", "I");
				JNIEnv.SetField (Handle, mode_jfieldId, value);
			}
		}

		[Register ("numBytesOfClearData")]
		public global::System.Collections.Generic.IList<int> NumBytesOfClearData {
			get {
				if (numBytesOfClearData_jfieldId == IntPtr.Zero)
					numBytesOfClearData_jfieldId = JNIEnv.GetFieldID (class_ref, "numBytesOfClearData", "[I");
				return JavaArray<int>.FromJniHandle (JNIEnv.GetObjectField (Handle, numBytesOfClearData_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (numBytesOfClearData_jfieldId == IntPtr.Zero)
					numBytesOfClearData_jfieldId = JNIEnv.GetFieldID (class_ref, "numBytesOfClearData", "[I");
				IntPtr local_value = JavaArray<int>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, numBytesOfClearData_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		[Register ("numBytesOfEncryptedData")]
		public global::System.Collections.Generic.IList<int> NumBytesOfEncryptedData {
			get {
				if (numBytesOfEncryptedData_jfieldId == IntPtr.Zero)
					numBytesOfEncryptedData_jfieldId = JNIEnv.GetFieldID (class_ref, "numBytesOfEncryptedData", "[I");
				return JavaArray<int>.FromJniHandle (JNIEnv.GetObjectField (Handle, numBytesOfEncryptedData_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (numBytesOfEncryptedData_jfieldId == IntPtr.Zero)
					numBytesOfEncryptedData_jfieldId = JNIEnv.GetFieldID (class_ref, "numBytesOfEncryptedData", "[I");
				IntPtr local_value = JavaArray<int>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, numBytesOfEncryptedData_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		[Register ("numSubSamples")]
		public int NumSubSamples {
			get {
				if (numSubSamples_jfieldId == IntPtr.Zero)
					numSubSamples_jfieldId = JNIEnv.GetFieldID (class_ref, "numSubSamples", "I");
				// Read straight from the Java field on every access; apart from the field ID,
				// nothing is cached on the managed side.
				return JNIEnv.GetIntField (Handle, numSubSamples_jfieldId);
			}
			set {
				if (numSubSamples_jfieldId == IntPtr.Zero)
					numSubSamples_jfieldId = JNIEnv.GetFieldID (class_ref, "numSubSamples", "I");
				JNIEnv.SetField (Handle, numSubSamples_jfieldId, value);
			}
		}
	}
}
