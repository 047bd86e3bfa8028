/*
 * Exposes a Java TTML document node to C#: tag-name constants, read-write access to its public
 * Java fields, and calls to its methods. Each field property looks up a JNI field ID on first
 * access, stores it in a static, and then reads or writes the field directly on Handle. Every get
 * and set therefore goes to the Java object, and no managed copy is kept. String fields pass into
 * and out of Java strings through short-lived local references. Methods follow the same lazy ID
 * pattern, and GetText is a plain-string helper built on GetTextFormatted.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Xamarin.Exoplayer.Text.Ttml {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/text/ttml/TtmlNode", DoNotGenerateAcw=true)]
	public sealed partial class TtmlNode : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_BODY' and @jni-native-constant='&quot;body&quot;']"
		[global::Android.Runtime.Register ("TAG_BODY")]
		public const string TagBody = (string) "body";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_BR' and @jni-native-constant='&quot;br&quot;']"
		[global::Android.Runtime.Register ("TAG_BR")]
		public const string TagBr = (string) "br";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_DIV' and @jni-native-constant='&quot;div&quot;']"
		[global::Android.Runtime.Register ("TAG_DIV")]
		public const string TagDiv = (string) "div";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_HEAD' and @jni-native-constant='&quot;head&quot;']"
		[global::Android.Runtime.Register ("TAG_HEAD")]
		public const string TagHead = (string) "head";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_LAYOUT' and @jni-native-constant='&quot;layout&quot;']"
		[global::Android.Runtime.Register ("TAG_LAYOUT")]
		public const string TagLayout = (string) "layout";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_METADATA' and @jni-native-constant='&quot;metadata&quot;']"
		[global::Android.Runtime.Register ("TAG_METADATA")]
		public const string TagMetadata = (string) "metadata";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_P' and @jni-native-constant='&quot;p&quot;']"
		[global::Android.Runtime.Register ("TAG_P")]
		public const string TagP = (string) "p";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_REGION' and @jni-native-constant='&quot;region&quot;']"
		[global::Android.Runtime.Register ("TAG_REGION")]
		public const string TagRegion = (string) "region";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_SMPTE_DATA' and @jni-native-constant='&quot;smpte:data&quot;']"
		[global::Android.Runtime.Register ("TAG_SMPTE_DATA")]
		public const string TagSmpteData = (string) "smpte:data";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_SMPTE_IMAGE' and @jni-native-constant='&quot;smpte:image&quot;']"
		[global::Android.Runtime.Register ("TAG_SMPTE_IMAGE")]
		public const string TagSmpteImage = (string) "smpte:image";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_SMPTE_INFORMATION' and @jni-native-constant='&quot;smpte:information&quot;']"
		[global::Android.Runtime.Register ("TAG_SMPTE_INFORMATION")]
		public const string TagSmpteInformation = (string) "smpte:information";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_SPAN' and @jni-native-constant='&quot;span&quot;']"
		[global::Android.Runtime.Register ("TAG_SPAN")]
		public const string TagSpan = (string) "span";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_STYLE' and @jni-native-constant='&quot;style&quot;']"
		[global::Android.Runtime.Register ("TAG_STYLE")]
		public const string TagStyle = (string) "style";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_STYLING' and @jni-native-constant='&quot;styling&quot;']"
		[global::Android.Runtime.Register ("TAG_STYLING")]
		public const string TagStyling = (string) "styling";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='TAG_TT' and @jni-native-constant='&quot;tt&quot;']"
		[global::Android.Runtime.Register ("TAG_TT")]
		public const string TagTt = (string) "tt";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='UNDEFINED_TIME' and @jni-native-constant='-1']"
		[global::Android.Runtime.Register ("UNDEFINED_TIME")]
		public const long UndefinedTime = (long) -1L;
		/// <summary>
		/// Static JNI field ID for endTimeUs, filled by whichever accessor runs first; IntPtr.Zero
		/// means it has not been looked up yet.
		/// </summary>
		static IntPtr endTimeUs_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='endTimeUs']"
		[global::Android.Runtime.Register ("endTimeUs")]
		public long EndTimeUs {
			get {
				// "J" is the JNI descriptor for a Java long.
				if (endTimeUs_jfieldId == IntPtr.Zero)
					endTimeUs_jfieldId = JNIEnv.GetFieldID (class_ref, "endTimeUs", "J");
				// Reads the field directly, so the value reflects any change Java made since the
				// last read.
				return JNIEnv.GetLongField (Handle, endTimeUs_jfieldId);
			}
			// The setter resolves the ID itself as well, so a set before any get still works.
			set {
				if (endTimeUs_jfieldId == IntPtr.Zero)
					endTimeUs_jfieldId = JNIEnv.GetFieldID (class_ref, "endTimeUs", "J");
				try {
					// value is a C# long, so the long overload of SetField writes the 64-bit
					// field.
					JNIEnv.SetField (Handle, endTimeUs_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached ID of the boolean isTextNode field, whose JNI descriptor is Z.
		/// </summary>
		static IntPtr isTextNode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='isTextNode']"
		[global::Android.Runtime.Register ("isTextNode")]
		public bool IsTextNode {
			get {
				if (isTextNode_jfieldId == IntPtr.Zero)
					isTextNode_jfieldId = JNIEnv.GetFieldID (class_ref, "isTextNode", "Z");
				return JNIEnv.GetBooleanField (Handle, isTextNode_jfieldId);
			}
			set {
				if (isTextNode_jfieldId == IntPtr.Zero)
					isTextNode_jfieldId = JNIEnv.GetFieldID (class_ref, "isTextNode", "Z");
				try {
					JNIEnv.SetField (Handle, isTextNode_jfieldId, value);
				} finally {
				}
			}
		}
		/// <summary>
		/// Cached ID of startTimeUs, resolved the same way as endTimeUs.
		/// </summary>
		static IntPtr startTimeUs_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='startTimeUs']"
		[global::Android.Runtime.Register ("startTimeUs")]
		public long StartTimeUs {
			get {
				if (startTimeUs_jfieldId == IntPtr.Zero)
					startTimeUs_jfieldId = JNIEnv.GetFieldID (class_ref, "startTimeUs", "J");
				return JNIEnv.GetLongField (Handle, startTimeUs_jfieldId);
			}
			set {
				if (startTimeUs_jfieldId == IntPtr.Zero)
					startTimeUs_jfieldId = JNIEnv.GetFieldID (class_ref, "startTimeUs", "J");
				try {
					JNIEnv.SetField (Handle, startTimeUs_jfieldId, value);
				} finally {
				}
			}
		}
		/// <summary>
		/// Tag and Text are object fields, so unlike the primitive fields they need string
		/// conversion and reference cleanup.
		/// </summary>
		static IntPtr tag_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='tag']"
		[global::Android.Runtime.Register ("tag")]
		public string Tag {
			get {
				if (tag_jfieldId == IntPtr.Zero)
					tag_jfieldId = JNIEnv.GetFieldID (class_ref, "tag", "Ljava/lang/String;");
				// GetObjectField returns a local reference that GetString takes over through
				// TransferLocalRef, converting and releasing it in one step.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, tag_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (tag_jfieldId == IntPtr.Zero)
					tag_jfieldId = JNIEnv.GetFieldID (class_ref, "tag", "Ljava/lang/String;");
				// A new Java string is made for each set; once stored, the field keeps that string
				// alive after the local reference is deleted.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, tag_jfieldId, native_value);
				} finally {
					// The finally block frees the local string reference even if SetField throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same pattern as Tag, for the text field.
		/// </summary>
		static IntPtr text_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/field[@name='text']"
		[global::Android.Runtime.Register ("text")]
		public string Text {
			get {
				if (text_jfieldId == IntPtr.Zero)
					text_jfieldId = JNIEnv.GetFieldID (class_ref, "text", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, text_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (text_jfieldId == IntPtr.Zero)
					text_jfieldId = JNIEnv.GetFieldID (class_ref, "text", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, text_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/method[@name='getChildCount' and count(parameter)=0]"
		static IntPtr id_getChildCount;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/method[@name='getChildCount' and count(parameter)=0]"
		public int ChildCount {
			// getChildCount is a Java method, not a field, so this uses a method ID, and each read
			// calls it again.
			[global::Android.Runtime.Register ("getChildCount", "()I", "GetGetChildCountHandler")]
			get {
				if (id_getChildCount == IntPtr.Zero)
					id_getChildCount = JNIEnv.GetMethodID (class_ref, "getChildCount", "()I");
				try {
					return JNIEnv.CallIntMethod (Handle, id_getChildCount);
				} finally {
				}
			}
		}

		/// <summary>
		/// Wraps an existing Java node handle; transfer states whether this wrapper owns the
		/// reference.
		/// </summary>
		internal TtmlNode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// FindClass fills java_class_handle on the first read and reuses it afterwards.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/text/ttml/TtmlNode", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TtmlNode); }
		}

		/// <summary>
		/// Backing store for class_ref; stays IntPtr.Zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/method[@name='getEventTimesUs' and count(parameter)=0]"
		static IntPtr id_getEventTimesUs;
		/// <summary>
		/// ()[J: no arguments, returns a Java long array.
		/// </summary>
		[global::Android.Runtime.Register ("getEventTimesUs", "()[J", "")]
		public long[] GetEventTimesUs ()
		{
			if (id_getEventTimesUs == IntPtr.Zero)
				id_getEventTimesUs = JNIEnv.GetMethodID (class_ref, "getEventTimesUs", "()[J");
			try {
				// GetArray turns the returned Java array into a managed long[] and releases the
				// local reference through TransferLocalRef; a Java array of three times yields a
				// C# array of length 3.
				return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getEventTimesUs), JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/method[@name='getText' and count(parameter)=1 and parameter[1][@type='long']]"
		public string GetText (long p0)
		{
			// Delegates the JNI call to GetTextFormatted.
			var ret = GetTextFormatted (p0);
			// A null CharSequence stays null; otherwise ToString flattens it into a plain string.
			return ret == null ? null : ret.ToString ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/method[@name='getText' and count(parameter)=1 and parameter[1][@type='long']]"
		static IntPtr id_getText_J;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text.ttml']/class[@name='TtmlNode']/method[@name='isActive' and count(parameter)=1 and parameter[1][@type='long']]"
		static IntPtr id_isActive_J;

		/// <summary>
		/// The Java getText returns a CharSequence, not a String, which is why the raw form is
		/// exposed as ICharSequence.
		/// </summary>
		[Register ("getText", "(J)Ljava/lang/CharSequence;", "")]
		public unsafe global::Java.Lang.ICharSequence GetTextFormatted (long p0)
		{
			if (id_getText_J == IntPtr.Zero)
				id_getText_J = JNIEnv.GetMethodID (class_ref, "getText", "(J)Ljava/lang/CharSequence;");
			// p0 goes to Java as a long, and the ICharSequence wrapper adopts the returned
			// reference.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (JNIEnv.CallObjectMethod (Handle, id_getText_J, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}
	}
}
