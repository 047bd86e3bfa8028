/*
 * Lets managed code both call and implement the Java ElementaryStreamReader, which has three
 * operations: Consume, PacketFinished and Seek. Consume takes a ParsableByteArray, a long and a
 * bool, and the other two take no arguments. When Java calls one of these on a managed subclass,
 * the runtime gets a delegate from the Get...Handler connector named in the Register attribute.
 * That delegate's static n_ method maps the raw JNI handles back to managed objects and invokes
 * the override. ElementaryStreamReaderInvoker covers the other direction: it stands in for a Java
 * object with no managed subclass and forwards each call to Java through cached method IDs.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Xamarin.Exoplayer.Util;


namespace Xamarin.Exoplayer.Extractor.Ts
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.extractor.ts']/class[@name='ElementaryStreamReader']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/ts/ElementaryStreamReader", DoNotGenerateAcw=true)]
	public abstract class ElementaryStreamReader : global::Java.Lang.Object {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.ts']/class[@name='ElementaryStreamReader']/method[@name='consume' and count(parameter)=3 and parameter[1][@type='com.google.android.exoplayer.util.ParsableByteArray'] and parameter[2][@type='long'] and parameter[3][@type='boolean']]"
		[Register ("consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;JZ)V", "GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZHandler")]
		public abstract void Consume (global::Xamarin.Exoplayer.Util.ParsableByteArray p0, long p1, bool p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.ts']/class[@name='ElementaryStreamReader']/method[@name='packetFinished' and count(parameter)=0]"
		[Register ("packetFinished", "()V", "GetPacketFinishedHandler")]
		public abstract void PacketFinished ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.ts']/class[@name='ElementaryStreamReader']/method[@name='seek' and count(parameter)=0]"
		[Register ("seek", "()V", "GetSeekHandler")]
		public abstract void Seek ();

		/// <summary>
		/// Cached JNI field ID for the protected output field, filled on first get or set.
		/// </summary>
		static IntPtr output_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.ts']/class[@name='ElementaryStreamReader']/field[@name='output']"
		[Register ("output")]
		protected Xamarin.Exoplayer.Extractor.ITrackOutput Output {
			get {
				if (output_jfieldId == IntPtr.Zero)
					output_jfieldId = JNIEnv.GetFieldID (class_ref, "output", "Lcom/google/android/exoplayer/extractor/TrackOutput;");
				// GetObjectField yields a local reference; GetObject with TransferLocalRef takes
				// it over while producing the managed ITrackOutput.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, output_jfieldId);
				return global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Extractor.ITrackOutput> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (output_jfieldId == IntPtr.Zero)
					output_jfieldId = JNIEnv.GetFieldID (class_ref, "output", "Lcom/google/android/exoplayer/extractor/TrackOutput;");
				// ToLocalJniHandle makes a fresh local reference for the managed value. The
				// finally frees it even when SetField fails, so no local reference outlives the
				// setter.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, output_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/extractor/ts/ElementaryStreamReader", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ElementaryStreamReader); }
		}

		/// <summary>
		/// Protected constructor used by subclasses, including the invoker, to wrap an existing
		/// Java object under the given ownership transfer.
		/// </summary>
		protected ElementaryStreamReader (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_google_android_exoplayer_extractor_TrackOutput_;

		/// <summary>
		/// Cached after the first request, so the connector hands back the same delegate each time
		/// instead of building a new wrapper.
		/// </summary>
		static Delegate cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZ;
#pragma warning disable 0169
		static Delegate GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZHandler ()
		{
			// The Action signature lists the JNIEnv pointer and the Java this before the method's
			// own arguments. It must line up with the (ParsableByteArray, long, boolean) JNI
			// signature in the Register attribute.
			if (cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZ == null)
				cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, bool>) n_Consume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZ);
			return cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZ;
		}

		static void n_Consume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, bool p2)
		{
			// DoNotTransfer because handles passed into a native callback belong to the Java
			// caller; taking ownership would release references Java still holds.
			global::Xamarin.Exoplayer.Extractor.Ts.ElementaryStreamReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.ElementaryStreamReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Only the byte array needs mapping to its managed wrapper; the long and bool arrive
			// as plain values.
			global::Xamarin.Exoplayer.Util.ParsableByteArray p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Util.ParsableByteArray> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch sends the call to the managed subclass's override.
			__this.Consume (p0, p1, p2);
		}
#pragma warning restore 0169

		static Delegate cb_packetFinished;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as the consume connector, for the parameterless packetFinished.
		/// </summary>
		static Delegate GetPacketFinishedHandler ()
		{
			if (cb_packetFinished == null)
				cb_packetFinished = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PacketFinished);
			return cb_packetFinished;
		}

		static void n_PacketFinished (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Extractor.Ts.ElementaryStreamReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.ElementaryStreamReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PacketFinished ();
		}
#pragma warning restore 0169

		static Delegate cb_seek;
#pragma warning disable 0169
		static Delegate GetSeekHandler ()
		{
			if (cb_seek == null)
				cb_seek = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Seek);
			return cb_seek;
		}

		/// <summary>
		/// Resolves the managed peer without taking ownership of the handle and runs its Seek
		/// override.
		/// </summary>
		static void n_Seek (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Extractor.Ts.ElementaryStreamReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.ElementaryStreamReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Seek ();
		}
#pragma warning restore 0169

	}

	[global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/ts/ElementaryStreamReader", DoNotGenerateAcw=true)]
	internal partial class ElementaryStreamReaderInvoker : ElementaryStreamReader {

		/// <summary>
		/// Used by the runtime when a Java ElementaryStreamReader reaches managed code without a
		/// managed subclass, because the abstract base cannot be instantiated.
		/// </summary>
		public ElementaryStreamReaderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (ElementaryStreamReaderInvoker); }
		}

		static IntPtr id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZ;

		static IntPtr id_packetFinished;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.ts']/class[@name='ElementaryStreamReader']/method[@name='packetFinished' and count(parameter)=0]"
		[Register ("packetFinished", "()V", "GetPacketFinishedHandler")]
		public override unsafe void PacketFinished ()
		{
			// The method ID is looked up on the base Java class. CallVoidMethod dispatches
			// virtually, so the Java subclass's packetFinished is the one that runs.
			if (id_packetFinished == IntPtr.Zero)
				id_packetFinished = JNIEnv.GetMethodID (class_ref, "packetFinished", "()V");
			try {


				JNIEnv.CallVoidMethod  (Handle, id_packetFinished);
			} finally {
			}
		}

		static IntPtr id_seek;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.ts']/class[@name='ElementaryStreamReader']/method[@name='seek' and count(parameter)=0]"
		[Register ("seek", "()V", "GetSeekHandler")]
		public override unsafe void Seek ()
		{
			if (id_seek == IntPtr.Zero)
				id_seek = JNIEnv.GetMethodID (class_ref, "seek", "()V");
			try {


				JNIEnv.CallVoidMethod  (Handle, id_seek);
			} finally {
			}
		}

		[Register ("consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;JZ)V", "GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZHandler")]
		public override unsafe void Consume (global::Xamarin.Exoplayer.Util.ParsableByteArray p0, long p1, bool p2)
		{
			if (id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZ == IntPtr.Zero)
				id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZ = JNIEnv.GetMethodID (class_ref, "consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;JZ)V");
			// Each argument is packed into a JValue in the order of the JNI signature: the byte
			// array's handle, then the long, then the boolean.
			JNIEnv.CallVoidMethod (Handle, id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_JZ, new JValue (p0), new JValue (p1), new JValue (p2));
		}
	}

}
