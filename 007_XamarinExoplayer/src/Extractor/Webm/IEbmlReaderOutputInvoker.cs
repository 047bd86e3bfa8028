/*
 * Lets C# code treat a Java object that implements the EBML reader output interface as an
 * IEbmlReaderOutput, and lets Java call into C# implementations of that interface. Outgoing calls
 * go through the public instance methods, which look up a Java method ID on the wrapped object's
 * class once and then invoke it through JNI. Incoming calls arrive at the static n_ methods, which
 * find the managed peer from the Java this-pointer, convert the arguments and call the matching
 * interface method. The Get…Handler methods build and cache the delegates for those entry points.
 * Each wrapper owns one global reference to its object's class, created in the constructor and
 * released in Dispose.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace Xamarin.Exoplayer.Extractor.Webm
{

	[global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/webm/EbmlReaderOutput", DoNotGenerateAcw=true)]
	internal partial class IEbmlReaderOutputInvoker : Java.Lang.Object, global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput {
		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not of the interface. Every
		/// method ID below is looked up against it, so it must stay valid until Dispose clears it.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// Validate runs before the base constructor stores the handle, so a handle of the wrong
		/// Java type throws InvalidCastException and no wrapper is built.
		/// </summary>
		public IEbmlReaderOutputInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer) 
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame. Promoting it to a global reference keeps it usable for later calls, and the
			// local one is then deleted so it does not sit in the local-reference table.
			IntPtr lref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (lref);
			JNIEnv.DeleteLocalRef (lref);
		}

		/// <summary>
		/// Resolves the handle to an IEbmlReaderOutput through the runtime's object mapping;
		/// transfer decides whether the caller's reference is taken over.
		/// </summary>
		public static global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput> (handle, transfer);
		}

		/// <summary>
		/// Checks the instance against the interface class held in java_class_ref. The error
		/// message names both the actual Java class of the instance and the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.extractor.webm.EbmlReaderOutput"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference once and zeroes the field, so a second Dispose skips
		/// the delete, then lets the base class release the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Gives the base class the concrete Java class held in class_ref as this wrapper's class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IEbmlReaderOutputInvoker); }
		}

		/// <summary>
		/// Used only by Validate. Static initializers run before the first constructor call, so
		/// this is set before any handle is checked.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/extractor/webm/EbmlReaderOutput");



		/// <summary>
		/// Cached delegate for Java-to-C# binaryElement calls, built on first request and shared by
		/// all instances.
		/// </summary>
		static Delegate cb_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_;
#pragma warning disable 0169
		/// <summary>
		/// Wraps n_BinaryElement… with JNINativeWrapper.CreateDelegate on first use and keeps it in
		/// the static field, so later registration requests reuse one delegate. The same pattern
		/// repeats for each callback below.
		/// </summary>
		static Delegate GetBinaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_Handler ()
		{
			if (cb_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_ == null)
				cb_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, IntPtr>) n_BinaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_);
			return cb_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_;
		}

		/// <summary>
		/// Entry point for Java calls. The peer is looked up from native__this with DoNotTransfer
		/// because JNI only lends that reference, and the call is forwarded to the managed
		/// BinaryElement.
		/// </summary>
		static void n_BinaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
		{
			global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ExtractorInput argument is also borrowed, so it is wrapped with DoNotTransfer
			// and Java keeps ownership of it.
			global::Xamarin.Exoplayer.Extractor.IExtractorInput p2 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.IExtractorInput> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.BinaryElement (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs here are per instance, not static, because each is resolved against that
		/// instance's own class_ref; the first call on every new wrapper repeats the lookup.
		/// </summary>
		IntPtr id_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_;
		static Delegate cb_endMasterElement_I;
#pragma warning disable 0169
		static Delegate GetEndMasterElement_IHandler ()
		{
			if (cb_endMasterElement_I == null)
				cb_endMasterElement_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_EndMasterElement_I);
			return cb_endMasterElement_I;
		}

		static void n_EndMasterElement_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EndMasterElement (p0);
		}
#pragma warning restore 0169

		IntPtr id_endMasterElement_I;
		static Delegate cb_floatElement_ID;
#pragma warning disable 0169
		static Delegate GetFloatElement_IDHandler ()
		{
			if (cb_floatElement_ID == null)
				cb_floatElement_ID = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, double>) n_FloatElement_ID);
			return cb_floatElement_ID;
		}

		static void n_FloatElement_ID (IntPtr jnienv, IntPtr native__this, int p0, double p1)
		{
			global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FloatElement (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_floatElement_ID;
		static Delegate cb_getElementType_I;
#pragma warning disable 0169
		static Delegate GetGetElementType_IHandler ()
		{
			if (cb_getElementType_I == null)
				cb_getElementType_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetElementType_I);
			return cb_getElementType_I;
		}

		/// <summary>
		/// The only callback with a result: the managed GetElementType value goes straight back to
		/// the Java caller as a jint.
		/// </summary>
		static int n_GetElementType_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetElementType (p0);
		}
#pragma warning restore 0169

		IntPtr id_getElementType_I;
		static Delegate cb_integerElement_IJ;
#pragma warning disable 0169
		static Delegate GetIntegerElement_IJHandler ()
		{
			if (cb_integerElement_IJ == null)
				cb_integerElement_IJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, long>) n_IntegerElement_IJ);
			return cb_integerElement_IJ;
		}

		static void n_IntegerElement_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
		{
			global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.IntegerElement (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_integerElement_IJ;
		static Delegate cb_startMasterElement_IJJ;
#pragma warning disable 0169
		static Delegate GetStartMasterElement_IJJHandler ()
		{
			if (cb_startMasterElement_IJJ == null)
				cb_startMasterElement_IJJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, long, long>) n_StartMasterElement_IJJ);
			return cb_startMasterElement_IJJ;
		}

		static void n_StartMasterElement_IJJ (IntPtr jnienv, IntPtr native__this, int p0, long p1, long p2)
		{
			global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartMasterElement (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_startMasterElement_IJJ;
		static Delegate cb_stringElement_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetStringElement_ILjava_lang_String_Handler ()
		{
			if (cb_stringElement_ILjava_lang_String_ == null)
				cb_stringElement_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_StringElement_ILjava_lang_String_);
			return cb_stringElement_ILjava_lang_String_;
		}

		static void n_StringElement_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the borrowed Java string into a managed string; the Java reference stays
			// owned by the caller.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StringElement (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_stringElement_ILjava_lang_String_;

		/// <summary>
		/// Creates a temporary Java string for p1 and deletes that local reference in finally, so
		/// it is released even if the Java method throws.
		/// </summary>
		public unsafe void StringElement (int p0, string p1)
		{
			if (id_stringElement_ILjava_lang_String_ == IntPtr.Zero)
				id_stringElement_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "stringElement", "(ILjava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JNIEnv.CallVoidMethod (Handle, id_stringElement_ILjava_lang_String_, new JValue (p0), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// The descriptor (IJJ)V reads as int, long, long returning void, matching p0, p1, p2; the
		/// three JValues must follow that order.
		/// </summary>
		public unsafe void StartMasterElement (int p0, long p1, long p2)
		{
			if (id_startMasterElement_IJJ == IntPtr.Zero)
				id_startMasterElement_IJJ = JNIEnv.GetMethodID (class_ref, "startMasterElement", "(IJJ)V");
			JNIEnv.CallVoidMethod (Handle, id_startMasterElement_IJJ, new JValue (p0), new JValue (p1), new JValue (p2));
		}

		public unsafe void IntegerElement (int p0, long p1)
		{
			if (id_integerElement_IJ == IntPtr.Zero)
				id_integerElement_IJ = JNIEnv.GetMethodID (class_ref, "integerElement", "(IJ)V");
			JNIEnv.CallVoidMethod (Handle, id_integerElement_IJ, new JValue (p0), new JValue (p1));
		}

		public unsafe int GetElementType (int p0)
		{
			if (id_getElementType_I == IntPtr.Zero)
				id_getElementType_I = JNIEnv.GetMethodID (class_ref, "getElementType", "(I)I");
			return JNIEnv.CallIntMethod (Handle, id_getElementType_I, new JValue (p0));
		}

		public unsafe void FloatElement (int p0, double p1)
		{
			if (id_floatElement_ID == IntPtr.Zero)
				id_floatElement_ID = JNIEnv.GetMethodID (class_ref, "floatElement", "(ID)V");
			JNIEnv.CallVoidMethod (Handle, id_floatElement_ID, new JValue (p0), new JValue (p1));
		}

		public unsafe void EndMasterElement (int p0)
		{
			if (id_endMasterElement_I == IntPtr.Zero)
				id_endMasterElement_I = JNIEnv.GetMethodID (class_ref, "endMasterElement", "(I)V");
			JNIEnv.CallVoidMethod (Handle, id_endMasterElement_I, new JValue (p0));
		}

		/// <summary>
		/// p2 is passed as an object reference through JValue, filling the ExtractorInput slot that
		/// follows the two ints in the descriptor.
		/// </summary>
		public unsafe void BinaryElement (int p0, int p1, global::Xamarin.Exoplayer.Extractor.IExtractorInput p2)
		{
			if (id_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_ == IntPtr.Zero)
				id_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_ = JNIEnv.GetMethodID (class_ref, "binaryElement", "(IILcom/google/android/exoplayer/extractor/ExtractorInput;)V");
			JNIEnv.CallVoidMethod (Handle, id_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_, new JValue (p0), new JValue (p1), new JValue (p2));
		}
	}
}
