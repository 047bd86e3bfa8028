/*
 * Lets C# call a Java object that implements the subtitle parser interface, and lets Java call a
 * managed implementation of it. Calls from C# go through CanParse and Parse. Each resolves a Java
 * method ID against class_ref on first use, turns its arguments into JNI local references, calls
 * the Java method on Handle and frees those references. Calls from Java arrive at the n_ methods,
 * which wrap the raw handles as managed objects without taking ownership and forward to the
 * managed ISubtitleParser. The constructor checks the handle's type and keeps a global class
 * reference, which Dispose releases.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Text {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='SubtitleParser']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/text/SubtitleParser", DoNotGenerateAcw=true)]
	internal class ISubtitleParserInvoker : global::Java.Lang.Object, global::Xamarin.Exoplayer.Text.ISubtitleParser {

		/// <summary>
		/// Looked up once, when the type is first initialized; Validate tests every incoming handle
		/// against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/text/SubtitleParser");

		/// <summary>
		/// Global reference to the runtime class of this particular Java object, which may be a
		/// concrete implementation class rather than the interface; method IDs are looked up
		/// against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate runs in the base initializer, so a handle of the wrong Java type throws
		/// InvalidCastException before the base class takes it over.
		/// </summary>
		public ISubtitleParserInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// A global reference is kept because the local one from GetObjectClass is only valid
			// within the current native frame; the local one is then dropped.
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public static global::Xamarin.Exoplayer.Text.ISubtitleParser GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Text.ISubtitleParser> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.text.SubtitleParser"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after release means a second Dispose finds IntPtr.Zero and does not delete
			// the global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISubtitleParserInvoker); }
		}

		static Delegate cb_canParse_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapped delegate for n_CanParse_Ljava_lang_String_ on the first request and
		/// hands back the same one afterwards.
		/// </summary>
		static Delegate GetCanParse_Ljava_lang_String_Handler ()
		{
			if (cb_canParse_Ljava_lang_String_ == null)
				cb_canParse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_CanParse_Ljava_lang_String_);
			return cb_canParse_Ljava_lang_String_;
		}

		static bool n_CanParse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer because Java still owns native__this and native_p0 while the callback
			// runs, so neither wrapper may release them.
			global::Xamarin.Exoplayer.Text.ISubtitleParser __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Text.ISubtitleParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.CanParse (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_canParse_Ljava_lang_String_;
		public bool CanParse (string p0)
		{
			// The method ID is cached per instance, not statically, because class_ref can be a
			// different implementation class for each wrapped object.
			if (id_canParse_Ljava_lang_String_ == IntPtr.Zero)
				id_canParse_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "canParse", "(Ljava/lang/String;)Z");
			// The Java string is a local reference made only for this call and is deleted right
			// after it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_canParse_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_parse_Ljava_io_InputStream_Ljava_lang_String_J;
#pragma warning disable 0169
		static Delegate GetParse_Ljava_io_InputStream_Ljava_lang_String_JHandler ()
		{
			if (cb_parse_Ljava_io_InputStream_Ljava_lang_String_J == null)
				cb_parse_Ljava_io_InputStream_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Parse_Ljava_io_InputStream_Ljava_lang_String_J);
			return cb_parse_Ljava_io_InputStream_Ljava_lang_String_J;
		}

		static IntPtr n_Parse_Ljava_io_InputStream_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2)
		{
			global::Xamarin.Exoplayer.Text.ISubtitleParser __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Text.ISubtitleParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java InputStream is presented to the managed parser as a System.IO.Stream.
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed result goes back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Parse (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_parse_Ljava_io_InputStream_Ljava_lang_String_J;
		public global::Xamarin.Exoplayer.Text.ISubtitle Parse (global::System.IO.Stream p0, string p1, long p2)
		{
			if (id_parse_Ljava_io_InputStream_Ljava_lang_String_J == IntPtr.Zero)
				id_parse_Ljava_io_InputStream_Ljava_lang_String_J = JNIEnv.GetMethodID (class_ref, "parse", "(Ljava/io/InputStream;Ljava/lang/String;J)Lcom/google/android/exoplayer/text/Subtitle;");
			// The managed Stream is wrapped as a Java InputStream so the Java parser can read it;
			// p2 crosses unchanged as a Java long.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// TransferLocalRef lets the returned wrapper take over the reference Java returned, so
			// only the two argument references are deleted below.
			global::Xamarin.Exoplayer.Text.ISubtitle __ret = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Text.ISubtitle> (JNIEnv.CallObjectMethod (Handle, id_parse_Ljava_io_InputStream_Ljava_lang_String_J, new JValue (native_p0), new JValue (native_p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

	}
}
