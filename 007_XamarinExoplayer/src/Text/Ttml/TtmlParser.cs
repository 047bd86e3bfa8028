/*
 * Wraps the Java TTML parser as a managed ISubtitleParser, so it can be passed wherever that
 * interface is expected, such as the parser list of a text track renderer. The parameterless
 * constructor creates a new Java parser. CanParse and Parse convert their arguments to JNI local
 * references and call the Java methods on Handle through method IDs resolved once into statics.
 * They free those references in finally blocks, so the references are released even when the Java
 * call throws.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Text.Ttml {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlParser']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/text/ttml/TtmlParser", DoNotGenerateAcw=true)]
	public sealed partial class TtmlParser : global::Java.Lang.Object, global::Xamarin.Exoplayer.Text.ISubtitleParser {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass caches the class handle in java_class_handle on the first read.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/text/ttml/TtmlParser", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java parser handle without running a Java constructor.
		/// </summary>
		internal TtmlParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TtmlParser); }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlParser']/constructor[@name='TtmlParser' and count(parameter)=0]"
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlParser']/constructor[@name='TtmlParser' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public TtmlParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the Java object already exists, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (TtmlParser)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue[0]);
					return;
				}

				// <init> with ()V is resolved once. Then the object is allocated, bound with
				// SetHandle and constructed, in that order, so the wrapper is attached before the
				// Java constructor body runs.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue[0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue[0]);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlParser']/constructor[@name='TtmlParser' and count(parameter)=1 and parameter[1][@type='boolean']]"
		static IntPtr id_ctor_Z;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlParser']/method[@name='canParse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		static IntPtr id_canParse_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlParser']/method[@name='parse' and count(parameter)=3 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='long']]"
		static IntPtr id_parse_Ljava_io_InputStream_Ljava_lang_String_J;

		[Register ("parse", "(Ljava/io/InputStream;Ljava/lang/String;J)Lcom/google/android/exoplayer/text/Subtitle;", "")]
		public unsafe global::Xamarin.Exoplayer.Text.ISubtitle Parse (global::System.IO.Stream p0, string p1, long p2)
		{
			if (id_parse_Ljava_io_InputStream_Ljava_lang_String_J == IntPtr.Zero)
				id_parse_Ljava_io_InputStream_Ljava_lang_String_J = JNIEnv.GetMethodID (class_ref, "parse", "(Ljava/io/InputStream;Ljava/lang/String;J)Lcom/google/android/exoplayer/text/Subtitle;");
			// The Stream is exposed to Java as an InputStream for the parse call.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The result wrapper takes over the returned local reference, so only the two
				// argument references are deleted below.
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Text.ISubtitle> (JNIEnv.CallObjectMethod (Handle, id_parse_Ljava_io_InputStream_Ljava_lang_String_J, new JValue (native_p0), new JValue (native_p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		[Register ("canParse", "(Ljava/lang/String;)Z", "")]
		public unsafe bool CanParse (string p0)
		{
			if (id_canParse_Ljava_lang_String_ == IntPtr.Zero)
				id_canParse_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "canParse", "(Ljava/lang/String;)Z");
			// The Java copy of p0 lives only for this call and is freed in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_canParse_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
