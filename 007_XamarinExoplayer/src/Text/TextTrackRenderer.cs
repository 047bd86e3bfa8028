/*
 * Wraps the Java text track renderer, a TrackRenderer subclass that is also an Android
 * Handler.ICallback, so C# can create one and drive it. The public constructor builds the Java
 * object from a sample source, a text renderer, a Looper and any number of subtitle parsers. Each
 * protected TrackRenderer override resolves a static Java method ID on first use and forwards to
 * the Java method of the same name on Handle. The base class therefore sees the Java object's
 * answers for position, duration, readiness, preparation, seeking and work steps. HandleMessage
 * forwards Handler callbacks in the same way.
 */
using System;
using Android.Runtime;
using Android.OS;

namespace Xamarin.Exoplayer.Text {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/text/TextTrackRenderer", DoNotGenerateAcw=true)]
	public sealed partial class TextTrackRenderer : global::Xamarin.Exoplayer.TrackRenderer, global::Android.OS.Handler.ICallback {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass caches the class handle in java_class_handle, so only the first read looks it
		/// up.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/text/TextTrackRenderer", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used when the Java object already exists; no Java constructor runs.
		/// </summary>
		internal TextTrackRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TextTrackRenderer); }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/constructor[@name='TextTrackRenderer' and count(parameter)=4 and parameter[1][@type='com.google.android.exoplayer.SampleSource'] and parameter[2][@type='com.google.android.exoplayer.text.TextRenderer'] and parameter[3][@type='android.os.Looper'] and parameter[4][@type='com.google.android.exoplayer.text.SubtitleParser...']]"
		static IntPtr id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_text_TextRenderer_Landroid_os_Looper_arrayLcom_google_android_exoplayer_text_SubtitleParser_;
		/// <summary>
		/// Maps this constructor to the Java &lt;init&gt; taking a SampleSource, TextRenderer,
		/// Looper and SubtitleParser array, returning void.
		/// </summary>
		[Register (".ctor", "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/text/TextRenderer;Landroid/os/Looper;[Lcom/google/android/exoplayer/text/SubtitleParser;)V", "")]
		public unsafe TextTrackRenderer (global::Xamarin.Exoplayer.ISampleSource p0, global::Xamarin.Exoplayer.Text.ITextRenderer p1, global::Android.OS.Looper p2, params global::Xamarin.Exoplayer.Text.ISubtitleParser[] p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the Java object exists, so construction stops here
			// instead of creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// params lets callers list parsers directly; they become one Java SubtitleParser
			// array, so two parsers give a Java array of length 2 and none gives an empty array.
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			try {
				// Four slots, in the order of the Java signature; stackalloc keeps them on the
				// stack for the call, which is why the constructor is unsafe.
				JValue* __args = stackalloc JValue [4];
				// Java-object arguments are passed as their JNI handles.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (native_p3);
				if (id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_text_TextRenderer_Landroid_os_Looper_arrayLcom_google_android_exoplayer_text_SubtitleParser_ == IntPtr.Zero)
					id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_text_TextRenderer_Landroid_os_Looper_arrayLcom_google_android_exoplayer_text_SubtitleParser_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/android/exoplayer/SampleSource;Lcom/google/android/exoplayer/text/TextRenderer;Landroid/os/Looper;[Lcom/google/android/exoplayer/text/SubtitleParser;)V");
				// Allocation and construction are split: SetHandle binds this wrapper to the new
				// Java object before FinishCreateInstance runs the Java constructor with the same
				// arguments.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_text_TextRenderer_Landroid_os_Looper_arrayLcom_google_android_exoplayer_text_SubtitleParser_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_google_android_exoplayer_SampleSource_Lcom_google_android_exoplayer_text_TextRenderer_Landroid_os_Looper_arrayLcom_google_android_exoplayer_text_SubtitleParser_, __args);
			} finally {
				// The array's local reference is freed whether or not construction throws; if the
				// Java object kept the array, its own reference keeps it alive.
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='getBufferedPositionUs' and count(parameter)=0]"
		static IntPtr id_getBufferedPositionUs;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='getBufferedPositionUs' and count(parameter)=0]"
		protected override long BufferedPositionUs {
			// ()J: no arguments, returns a Java long, which maps directly to a C# long.
			[global::Android.Runtime.Register ("getBufferedPositionUs", "()J", "GetGetBufferedPositionUsHandler")]
			get {
				// Static because every TextTrackRenderer resolves it against the same class_ref.
				if (id_getBufferedPositionUs == IntPtr.Zero)
					id_getBufferedPositionUs = JNIEnv.GetMethodID (class_ref, "getBufferedPositionUs", "()J");
				try {
					// Each read asks the Java object; the value is not cached.
					return JNIEnv.CallLongMethod (Handle, id_getBufferedPositionUs);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='getDurationUs' and count(parameter)=0]"
		static IntPtr id_getDurationUs;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='getDurationUs' and count(parameter)=0]"
		protected override long DurationUs {
			[global::Android.Runtime.Register ("getDurationUs", "()J", "GetGetDurationUsHandler")]
			get {
				if (id_getDurationUs == IntPtr.Zero)
					id_getDurationUs = JNIEnv.GetMethodID (class_ref, "getDurationUs", "()J");
				try {
					return JNIEnv.CallLongMethod (Handle, id_getDurationUs);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='isEnded' and count(parameter)=0]"
		static IntPtr id_isEnded;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='isEnded' and count(parameter)=0]"
		protected override bool IsEnded {
			// ()Z: no arguments, returns a Java boolean.
			[global::Android.Runtime.Register ("isEnded", "()Z", "GetIsEndedHandler")]
			get {
				if (id_isEnded == IntPtr.Zero)
					id_isEnded = JNIEnv.GetMethodID (class_ref, "isEnded", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (Handle, id_isEnded);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='isReady' and count(parameter)=0]"
		static IntPtr id_isReady;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='isReady' and count(parameter)=0]"
		protected override bool IsReady {
			[global::Android.Runtime.Register ("isReady", "()Z", "GetIsReadyHandler")]
			get {
				if (id_isReady == IntPtr.Zero)
					id_isReady = JNIEnv.GetMethodID (class_ref, "isReady", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (Handle, id_isReady);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='doPrepare' and count(parameter)=1 and parameter[1][@type='long']]"
		static IntPtr id_doPrepare_J;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='doSomeWork' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		static IntPtr id_doSomeWork_JJ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='handleMessage' and count(parameter)=1 and parameter[1][@type='android.os.Message']]"
		static IntPtr id_handleMessage_Landroid_os_Message_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='maybeThrowError' and count(parameter)=0]"
		static IntPtr id_maybeThrowError;
		/// <summary>
		/// Any Java exception thrown by maybeThrowError reaches the caller as a managed exception
		/// from this call.
		/// </summary>
		[global::Android.Runtime.Register ("maybeThrowError", "()V", "")]
		protected override void MaybeThrowError ()
		{
			if (id_maybeThrowError == IntPtr.Zero)
				id_maybeThrowError = JNIEnv.GetMethodID (class_ref, "maybeThrowError", "()V");
			try {
				JNIEnv.CallVoidMethod (Handle, id_maybeThrowError);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='TextTrackRenderer']/method[@name='seekTo' and count(parameter)=1 and parameter[1][@type='long']]"
		static IntPtr id_seekTo_J;

		[Register ("handleMessage", "(Landroid/os/Message;)Z", "")]
		public unsafe bool HandleMessage (global::Android.OS.Message msg)
		{
			// Separate from SubtitleParserHelper's ID field of the same name, since each class
			// resolves against its own class_ref.
			if (id_handleMessage_Landroid_os_Message_ == IntPtr.Zero)
				id_handleMessage_Landroid_os_Message_ = JNIEnv.GetMethodID (class_ref, "handleMessage", "(Landroid/os/Message;)Z");
			return JNIEnv.CallBooleanMethod (Handle, id_handleMessage_Landroid_os_Message_, new JValue (msg));
		}

		/// <summary>
		/// (J)V: one long argument, no result.
		/// </summary>
		[Register ("seekTo", "(J)V", "GetSeekTo_JHandler")]
		protected override unsafe void SeekTo (long p0)
		{
			if (id_seekTo_J == IntPtr.Zero)
				id_seekTo_J = JNIEnv.GetMethodID (class_ref, "seekTo", "(J)V");
			// The override adds no checks on p0; the Java method decides what a seek does.
			JNIEnv.CallVoidMethod (Handle, id_seekTo_J, new JValue (p0));
		}

		/// <summary>
		/// (JJ)V: both longs are forwarded in the order received.
		/// </summary>
		[Register ("doSomeWork", "(JJ)V", "GetDoSomeWork_JJHandler")]
		protected override unsafe void DoSomeWork (long p0, long p1)
		{
			if (id_doSomeWork_JJ == IntPtr.Zero)
				id_doSomeWork_JJ = JNIEnv.GetMethodID (class_ref, "doSomeWork", "(JJ)V");
			JNIEnv.CallVoidMethod (Handle, id_doSomeWork_JJ, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// (J)I: takes a long and returns the Java int unchanged.
		/// </summary>
		[Register ("doPrepare", "(J)I", "GetDoPrepare_JHandler")]
		protected override unsafe int DoPrepare (long p0)
		{
			if (id_doPrepare_J == IntPtr.Zero)
				id_doPrepare_J = JNIEnv.GetMethodID (class_ref, "doPrepare", "(J)I");
			return JNIEnv.CallIntMethod (Handle, id_doPrepare_J, new JValue (p0));
		}
	}
}
