/*
 * Exposes a Java subtitle parsing helper to C# as a thin wrapper over its Handle. Every member
 * follows one pattern: on first use it looks up the Java method ID through class_ref and stores it
 * in a static field shared by all instances. It then invokes the method on Handle and converts the
 * result. Instances are built from existing Java handles through the internal constructor.
 * HandleMessage lets the object serve as an Android Handler.ICallback by passing each Message to
 * the Java handleMessage. The wrapper keeps no parsing state of its own and enforces no order
 * among StartParseOperation, IsParsing, AndClearResult and Flush.
 */
using System;
using Android.Runtime;
using Android.OS;

namespace Xamarin.Exoplayer.Text {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/text/SubtitleParserHelper", DoNotGenerateAcw=true)]
	public sealed partial class SubtitleParserHelper : global::Java.Lang.Object, global::Android.OS.Handler.ICallback {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass with a ref field stores the class handle in java_class_handle, so only the
		/// first read does the lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/text/SubtitleParserHelper", ref java_class_handle);
			}
		}

		/// <summary>
		/// Adopts an existing Java object; transfer decides whether this wrapper owns the given
		/// reference.
		/// </summary>
		internal SubtitleParserHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SubtitleParserHelper); }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']/constructor[@name='SubtitleParserHelper' and count(parameter)=2 and parameter[1][@type='android.os.Looper'] and parameter[2][@type='com.google.android.exoplayer.text.SubtitleParser']]"
		static IntPtr id_ctor_Landroid_os_Looper_Lcom_google_android_exoplayer_text_SubtitleParser_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']/method[@name='getAndClearResult' and count(parameter)=0]"
		static IntPtr id_getAndClearResult;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']/method[@name='getAndClearResult' and count(parameter)=0]"
		public global::Xamarin.Exoplayer.Text.ISubtitle AndClearResult {
			// Register ties the getter to the Java method name and JNI signature, here no
			// arguments and a Subtitle result.
			[global::Android.Runtime.Register ("getAndClearResult", "()Lcom/google/android/exoplayer/text/Subtitle;", "GetGetAndClearResultHandler")]
			get {
				// A static ID works for every instance because it is resolved against the one
				// fixed class_ref.
				if (id_getAndClearResult == IntPtr.Zero)
					id_getAndClearResult = JNIEnv.GetMethodID (class_ref, "getAndClearResult", "()Lcom/google/android/exoplayer/text/Subtitle;");
				try {
					// The returned wrapper takes ownership of the local reference Java handed
					// back.
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Text.ISubtitle>(JNIEnv.CallObjectMethod (Handle, id_getAndClearResult), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']/method[@name='isParsing' and count(parameter)=0]"
		static IntPtr id_isParsing;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']/method[@name='isParsing' and count(parameter)=0]"
		public bool IsParsing {
			[global::Android.Runtime.Register ("isParsing", "()Z", "GetIsParsingHandler")]
			get {
				if (id_isParsing == IntPtr.Zero)
					id_isParsing = JNIEnv.GetMethodID (class_ref, "isParsing", "()Z");
				try {
					// Each read asks the Java object again; nothing is cached on the C# side.
					return JNIEnv.CallBooleanMethod (Handle, id_isParsing);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']/method[@name='getSampleHolder' and count(parameter)=0]"
		static IntPtr id_getSampleHolder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']/method[@name='getSampleHolder' and count(parameter)=0]"
		public global::Xamarin.Exoplayer.SampleHolder SampleHolder {
			[global::Android.Runtime.Register ("getSampleHolder", "()Lcom/google/android/exoplayer/SampleHolder;", "GetGetSampleHolderHandler")]
			get {
				if (id_getSampleHolder == IntPtr.Zero)
					id_getSampleHolder = JNIEnv.GetMethodID (class_ref, "getSampleHolder", "()Lcom/google/android/exoplayer/SampleHolder;");
				try {
					// Wraps the Java SampleHolder with the same ownership transfer as
					// AndClearResult.
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.SampleHolder>(JNIEnv.CallObjectMethod (Handle, id_getSampleHolder), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']/method[@name='flush' and count(parameter)=0]"
		static IntPtr id_flush;
		[global::Android.Runtime.Register ("flush", "()V", "")]
		public void Flush ()
		{
			// ()V: no arguments and no result.
			if (id_flush == IntPtr.Zero)
				id_flush = JNIEnv.GetMethodID (class_ref, "flush", "()V");
			try {
				JNIEnv.CallVoidMethod (Handle, id_flush);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']/method[@name='handleMessage' and count(parameter)=1 and parameter[1][@type='android.os.Message']]"
		static IntPtr id_handleMessage_Landroid_os_Message_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleParserHelper']/method[@name='startParseOperation' and count(parameter)=0]"
		static IntPtr id_startParseOperation;
		[global::Android.Runtime.Register ("startParseOperation", "()V", "")]
		public void StartParseOperation ()
		{
			if (id_startParseOperation == IntPtr.Zero)
				id_startParseOperation = JNIEnv.GetMethodID (class_ref, "startParseOperation", "()V");
			try {
				JNIEnv.CallVoidMethod (Handle, id_startParseOperation);
			} finally {
			}
		}

		/// <summary>
		/// Satisfies Handler.ICallback by delegating to the Java handleMessage, so a Handler given
		/// this object as its callback runs the Java logic.
		/// </summary>
		[Register ("handleMessage", "(Landroid/os/Message;)Z", "")]
		public unsafe bool HandleMessage (global::Android.OS.Message msg)
		{
			if (id_handleMessage_Landroid_os_Message_ == IntPtr.Zero)
				id_handleMessage_Landroid_os_Message_ = JNIEnv.GetMethodID (class_ref, "handleMessage", "(Landroid/os/Message;)Z");
			// The Message crosses as its Java handle, and the Java boolean result is returned as
			// is.
			return JNIEnv.CallBooleanMethod (Handle, id_handleMessage_Landroid_os_Message_, new JValue (msg));
		}
	}
}
