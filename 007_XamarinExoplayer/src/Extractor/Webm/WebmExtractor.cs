/*
 * Exposes the Java WebM extractor, its inner EBML reader output class and its track format record
 * to C# through JNI. WebmExtractor creates a Java instance in its public constructor and forwards
 * Sniff, Init, Read and Seek to the Java methods of the same names. InnerEbmlReaderOutput forwards
 * the seven element callbacks in the same way, and TrackFormat maps each public Java field to a
 * property that reads or writes it in place. Every class resolves its Java class through FindClass
 * into a static handle, and each method or field ID is looked up on first use and kept in a static
 * field, so later calls skip the lookup. Apart from these cached handles and IDs, all state lives
 * in the Java objects.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace Xamarin.Exoplayer.Extractor.Webm
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/webm/WebmExtractor", DoNotGenerateAcw=true)]
	public sealed partial class WebmExtractor : global::Java.Lang.Object, global::Xamarin.Exoplayer.Extractor.IExtractor {
		/// <summary>
		/// Wraps an existing Java object; transfer tells the base class whether to take over the
		/// given reference.
		/// </summary>
		internal WebmExtractor (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Filled by the first FindClass call made through class_ref and reused afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Passing java_class_handle by ref lets FindClass return the stored handle when it is
		/// already set and store it otherwise, so the lookup by name is done once.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/extractor/webm/WebmExtractor", ref java_class_handle);
			}
		}

		/// <summary>
		/// These IDs are static because they are resolved against the fixed WebmExtractor class, so
		/// one lookup serves every instance; each stays zero until its method is first called.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_init_Lcom_google_android_exoplayer_extractor_ExtractorOutput_;
		static IntPtr id_read_Lcom_google_android_exoplayer_extractor_ExtractorInput_Lcom_google_android_exoplayer_extractor_PositionHolder_;
		static IntPtr id_seek;
		static IntPtr id_sniff_Lcom_google_android_exoplayer_extractor_ExtractorInput_;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor']/constructor[@name='WebmExtractor' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public WebmExtractor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the Java instance exists and no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// When the runtime type is not WebmExtractor itself, the instance is created from
				// that type with the ()V signature instead of through class_ref and id_ctor.
				if (GetType () != typeof (WebmExtractor)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Otherwise the no-argument <init> ID is looked up once and reused by later
				// constructions.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance allocates the Java object and returns a local reference.
				// TransferLocalRef hands that reference to this wrapper, and this has to happen
				// first because FinishCreateInstance reads Handle.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object just allocated.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor']/method[@name='seek' and count(parameter)=0]"
		[Register ("seek", "()V", "")]
		public unsafe void Seek ()
		{
			// Calls the Java seek()V method with no arguments and no result.
			if (id_seek == IntPtr.Zero)
				id_seek = JNIEnv.GetMethodID (class_ref, "seek", "()V");
			try {
				JNIEnv.CallVoidMethod  (Handle, id_seek);
			} finally {
			}
		}

		/// <summary>
		/// Reports the WebmExtractor Java class as this wrapper's class to the base type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WebmExtractor); }
		}

		/// <summary>
		/// Result codes matching the Java constants RESULT_CONTINUE (0), RESULT_END_OF_INPUT (-1)
		/// and RESULT_SEEK (1); the int that Read returns can be compared against them instead of
		/// raw numbers.
		/// </summary>
		public static class InterfaceConsts {
			
			// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor']/field[@name='RESULT_CONTINUE']"
			[Register ("RESULT_CONTINUE")]
			public const int ResultContinue = (int) 0;

			// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor']/field[@name='RESULT_END_OF_INPUT']"
			[Register ("RESULT_END_OF_INPUT")]
			public const int ResultEndOfInput = (int) -1;

			// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor']/field[@name='RESULT_SEEK']"
			[Register ("RESULT_SEEK")]
			public const int ResultSeek = (int) 1;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.InnerEbmlReaderOutput']"
		[global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/webm/WebmExtractor$InnerEbmlReaderOutput", DoNotGenerateAcw=true)]
		public sealed partial class InnerEbmlReaderOutput : global::Java.Lang.Object, global::Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutput {
			/// <summary>
			/// Wraps an existing Java instance of WebmExtractor$InnerEbmlReaderOutput. Each
			/// interface method forwards to the Java method of the same name on that instance.
			/// </summary>
			internal InnerEbmlReaderOutput (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/android/exoplayer/extractor/webm/WebmExtractor$InnerEbmlReaderOutput", ref java_class_handle);
				}
			}

			/// <summary>
			/// Unlike the per-instance IDs in the interface invoker, these are static and resolved
			/// against the fixed inner class, so one lookup serves every wrapper.
			/// </summary>
			static IntPtr id_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_;
			static IntPtr id_endMasterElement_I;
			static IntPtr id_floatElement_ID;
			static IntPtr id_getElementType_I;
			static IntPtr id_integerElement_IJ;
			static IntPtr id_startMasterElement_IJJ;
			static IntPtr id_stringElement_ILjava_lang_String_;

			/// <summary>
			/// Reports the inner Java class as this wrapper's class to the base type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (InnerEbmlReaderOutput); }
			}

			[Register ("stringElement", "(ILjava/lang/String;)V", "")]
			public unsafe void StringElement (int p0, string p1)
			{
				// A local Java string is made for p1 and freed in finally after the call, as in
				// the interface invoker.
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
			/// (IJJ)V takes one int and then two longs and returns void, matching the parameter
			/// order here.
			/// </summary>
			[Register ("startMasterElement", "(IJJ)V", "")]
			public unsafe void StartMasterElement (int p0, long p1, long p2)
			{
				if (id_startMasterElement_IJJ == IntPtr.Zero)
					id_startMasterElement_IJJ = JNIEnv.GetMethodID (class_ref, "startMasterElement", "(IJJ)V");
				JNIEnv.CallVoidMethod (Handle, id_startMasterElement_IJJ, new JValue (p0), new JValue (p1), new JValue (p2));
			}

			[Register ("integerElement", "(IJ)V", "")]
			public unsafe void IntegerElement (int p0, long p1)
			{
				if (id_integerElement_IJ == IntPtr.Zero)
					id_integerElement_IJ = JNIEnv.GetMethodID (class_ref, "integerElement", "(IJ)V");
				JNIEnv.CallVoidMethod (Handle, id_integerElement_IJ, new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// Returns the Java int result of getElementType(int) unchanged.
			/// </summary>
			[Register ("getElementType", "(I)I", "")]
			public unsafe int GetElementType (int p0)
			{
				if (id_getElementType_I == IntPtr.Zero)
					id_getElementType_I = JNIEnv.GetMethodID (class_ref, "getElementType", "(I)I");
				return JNIEnv.CallIntMethod (Handle, id_getElementType_I, new JValue (p0));
			}

			[Register ("floatElement", "(ID)V", "")]
			public unsafe void FloatElement (int p0, double p1)
			{
				if (id_floatElement_ID == IntPtr.Zero)
					id_floatElement_ID = JNIEnv.GetMethodID (class_ref, "floatElement", "(ID)V");
				JNIEnv.CallVoidMethod (Handle, id_floatElement_ID, new JValue (p0), new JValue (p1));
			}

			[Register ("endMasterElement", "(I)V", "")]
			public unsafe void EndMasterElement (int p0)
			{
				if (id_endMasterElement_I == IntPtr.Zero)
					id_endMasterElement_I = JNIEnv.GetMethodID (class_ref, "endMasterElement", "(I)V");
				JNIEnv.CallVoidMethod (Handle, id_endMasterElement_I, new JValue (p0));
			}

			[Register ("binaryElement", "(IILcom/google/android/exoplayer/extractor/ExtractorInput;)V", "")]
			public unsafe void BinaryElement (int p0, int p1, global::Xamarin.Exoplayer.Extractor.IExtractorInput p2)
			{
				// The descriptor spells out the full ExtractorInput class name; a different name
				// or argument order would make GetMethodID fail for this class.
				if (id_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_ == IntPtr.Zero)
					id_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_ = JNIEnv.GetMethodID (class_ref, "binaryElement", "(IILcom/google/android/exoplayer/extractor/ExtractorInput;)V");
				JNIEnv.CallVoidMethod (Handle, id_binaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_, new JValue (p0), new JValue (p1), new JValue (p2));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']"
		[global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/webm/WebmExtractor$TrackFormat", DoNotGenerateAcw=true)]
		public sealed class TrackFormat : global::Java.Lang.Object {
			/// <summary>
			/// Wraps an existing Java object. Every property below reads or writes a public Java
			/// field on it directly, so no managed copy of a value is kept and each get goes back
			/// to Java.
			/// </summary>
			internal TrackFormat (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/android/exoplayer/extractor/webm/WebmExtractor$TrackFormat", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Written as global::System.Type because inside TrackFormat the plain name Type refers
			/// to the int property declared below.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (TrackFormat); }
			}

			static IntPtr channelCount_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='channelCount']"
			[Register ("channelCount")]
			public int ChannelCount {
				get {
					if (channelCount_jfieldId == IntPtr.Zero)
						channelCount_jfieldId = JNIEnv.GetFieldID (class_ref, "channelCount", "I");
					return JNIEnv.GetIntField (Handle, channelCount_jfieldId);
				}
				// The setter resolves the ID as well, so either accessor may be the first to use
				// it.
				set {
					if (channelCount_jfieldId == IntPtr.Zero)
						channelCount_jfieldId = JNIEnv.GetFieldID (class_ref, "channelCount", "I");
					try {
						
						JNIEnv.SetField (Handle, channelCount_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// J is the JNI descriptor for a Java long, matching the long property.
			/// </summary>
			static IntPtr codecDelayNs_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='codecDelayNs']"
			[Register ("codecDelayNs")]
			public long CodecDelayNs {
				get {
					if (codecDelayNs_jfieldId == IntPtr.Zero)
						codecDelayNs_jfieldId = JNIEnv.GetFieldID (class_ref, "codecDelayNs", "J");
					return JNIEnv.GetLongField (Handle, codecDelayNs_jfieldId);
				}
				set {
					if (codecDelayNs_jfieldId == IntPtr.Zero)
						codecDelayNs_jfieldId = JNIEnv.GetFieldID (class_ref, "codecDelayNs", "J");
					try {
						
						JNIEnv.SetField (Handle, codecDelayNs_jfieldId, value);
					} finally {
					}
				}
			}

			static IntPtr codecId_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='codecId']"
			[Register ("codecId")]
			public string CodecId {
				get {
					if (codecId_jfieldId == IntPtr.Zero)
						codecId_jfieldId = JNIEnv.GetFieldID (class_ref, "codecId", "Ljava/lang/String;");
					// GetObjectField returns a new local reference; GetString with
					// TransferLocalRef converts it and takes over that reference so it is
					// released.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, codecId_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (codecId_jfieldId == IntPtr.Zero)
						codecId_jfieldId = JNIEnv.GetFieldID (class_ref, "codecId", "Ljava/lang/String;");
					// The new Java string is only needed long enough to store it; the field keeps
					// its own reference, so the local one is deleted in finally.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						
						JNIEnv.SetField (Handle, codecId_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/method[@name='getMediaFormat' and count(parameter)=1 and parameter[1][@type='long']]"
			static IntPtr id_getMediaFormat_J;

			static IntPtr codecPrivate_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='codecPrivate']"
			[Register ("codecPrivate")]
			public unsafe IList<byte> CodecPrivate {
				get {
					if (codecPrivate_jfieldId == IntPtr.Zero)
						codecPrivate_jfieldId = JNIEnv.GetFieldID (class_ref, "codecPrivate", "[B");
					// [B is the descriptor for a Java byte array; FromJniHandle turns the returned
					// local reference into an IList<byte> and takes ownership of that reference.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, codecPrivate_jfieldId);
					return JavaArray<byte>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (codecPrivate_jfieldId == IntPtr.Zero)
						codecPrivate_jfieldId = JNIEnv.GetFieldID (class_ref, "codecPrivate", "[B");
					// ToLocalJniHandle builds a Java byte array from value as a local reference,
					// which is deleted once SetField has stored it.
					IntPtr native_value = JavaArray<byte>.ToLocalJniHandle (value);
					try {
						
						JNIEnv.SetField (Handle, codecPrivate_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr defaultSampleDurationNs_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='defaultSampleDurationNs']"
			[Register ("defaultSampleDurationNs")]
			public int DefaultSampleDurationNs {
				get {
					if (defaultSampleDurationNs_jfieldId == IntPtr.Zero)
						defaultSampleDurationNs_jfieldId = JNIEnv.GetFieldID (class_ref, "defaultSampleDurationNs", "I");
					return JNIEnv.GetIntField (Handle, defaultSampleDurationNs_jfieldId);
				}
				set {
					if (defaultSampleDurationNs_jfieldId == IntPtr.Zero)
						defaultSampleDurationNs_jfieldId = JNIEnv.GetFieldID (class_ref, "defaultSampleDurationNs", "I");
					try {
						
						JNIEnv.SetField (Handle, defaultSampleDurationNs_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Same byte array handling as CodecPrivate: read as IList&lt;byte&gt;, written through
			/// a temporary local array reference.
			/// </summary>
			static IntPtr encryptionKeyId_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='encryptionKeyId']"
			[Register ("encryptionKeyId")]
			public unsafe IList<byte> EncryptionKeyId {
				get {
					if (encryptionKeyId_jfieldId == IntPtr.Zero)
						encryptionKeyId_jfieldId = JNIEnv.GetFieldID (class_ref, "encryptionKeyId", "[B");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, encryptionKeyId_jfieldId);
					return JavaArray<byte>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (encryptionKeyId_jfieldId == IntPtr.Zero)
						encryptionKeyId_jfieldId = JNIEnv.GetFieldID (class_ref, "encryptionKeyId", "[B");
					IntPtr native_value = JavaArray<byte>.ToLocalJniHandle (value);
					try {
						
						JNIEnv.SetField (Handle, encryptionKeyId_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr hasContentEncryption_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='hasContentEncryption']"
			[Register ("hasContentEncryption")]
			public bool HasContentEncryption {
				get {
					if (hasContentEncryption_jfieldId == IntPtr.Zero)
						hasContentEncryption_jfieldId = JNIEnv.GetFieldID (class_ref, "hasContentEncryption", "Z");
					// Z is the descriptor for a Java boolean; GetBooleanField returns it as a C#
					// bool.
					return JNIEnv.GetBooleanField (Handle, hasContentEncryption_jfieldId);
				}
				set {
					if (hasContentEncryption_jfieldId == IntPtr.Zero)
						hasContentEncryption_jfieldId = JNIEnv.GetFieldID (class_ref, "hasContentEncryption", "Z");
					try {
						
						JNIEnv.SetField (Handle, hasContentEncryption_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Plain int field, accessed in the same way as ChannelCount.
			/// </summary>
			static IntPtr nalUnitLengthFieldLength_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='nalUnitLengthFieldLength']"
			[Register ("nalUnitLengthFieldLength")]
			public int NalUnitLengthFieldLength {
				get {
					if (nalUnitLengthFieldLength_jfieldId == IntPtr.Zero)
						nalUnitLengthFieldLength_jfieldId = JNIEnv.GetFieldID (class_ref, "nalUnitLengthFieldLength", "I");
					return JNIEnv.GetIntField (Handle, nalUnitLengthFieldLength_jfieldId);
				}
				set {
					if (nalUnitLengthFieldLength_jfieldId == IntPtr.Zero)
						nalUnitLengthFieldLength_jfieldId = JNIEnv.GetFieldID (class_ref, "nalUnitLengthFieldLength", "I");
					try {
						
						JNIEnv.SetField (Handle, nalUnitLengthFieldLength_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Plain int field with descriptor I.
			/// </summary>
			static IntPtr number_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='number']"
			[Register ("number")]
			public int Number {
				get {
					if (number_jfieldId == IntPtr.Zero)
						number_jfieldId = JNIEnv.GetFieldID (class_ref, "number", "I");
					return JNIEnv.GetIntField (Handle, number_jfieldId);
				}
				set {
					if (number_jfieldId == IntPtr.Zero)
						number_jfieldId = JNIEnv.GetFieldID (class_ref, "number", "I");
					try {
						
						JNIEnv.SetField (Handle, number_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Plain int field with descriptor I, read and written like PixelWidth.
			/// </summary>
			static IntPtr pixelHeight_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='pixelHeight']"
			[Register ("pixelHeight")]
			public int PixelHeight {
				get {
					if (pixelHeight_jfieldId == IntPtr.Zero)
						pixelHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "pixelHeight", "I");
					return JNIEnv.GetIntField (Handle, pixelHeight_jfieldId);
				}
				set {
					if (pixelHeight_jfieldId == IntPtr.Zero)
						pixelHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "pixelHeight", "I");
					try {
						
						JNIEnv.SetField (Handle, pixelHeight_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Plain int field with descriptor I.
			/// </summary>
			static IntPtr pixelWidth_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='pixelWidth']"
			[Register ("pixelWidth")]
			public int PixelWidth {
				get {
					if (pixelWidth_jfieldId == IntPtr.Zero)
						pixelWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "pixelWidth", "I");
					return JNIEnv.GetIntField (Handle, pixelWidth_jfieldId);
				}
				set {
					if (pixelWidth_jfieldId == IntPtr.Zero)
						pixelWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "pixelWidth", "I");
					try {
						
						JNIEnv.SetField (Handle, pixelWidth_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Plain int field with descriptor I.
			/// </summary>
			static IntPtr sampleRate_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='sampleRate']"
			[Register ("sampleRate")]
			public int SampleRate {
				get {
					if (sampleRate_jfieldId == IntPtr.Zero)
						sampleRate_jfieldId = JNIEnv.GetFieldID (class_ref, "sampleRate", "I");
					return JNIEnv.GetIntField (Handle, sampleRate_jfieldId);
				}
				set {
					if (sampleRate_jfieldId == IntPtr.Zero)
						sampleRate_jfieldId = JNIEnv.GetFieldID (class_ref, "sampleRate", "I");
					try {
						
						JNIEnv.SetField (Handle, sampleRate_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Byte array field, handled like CodecPrivate and EncryptionKeyId.
			/// </summary>
			static IntPtr sampleStrippedBytes_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='sampleStrippedBytes']"
			[Register ("sampleStrippedBytes")]
			public unsafe IList<byte> SampleStrippedBytes {
				get {
					if (sampleStrippedBytes_jfieldId == IntPtr.Zero)
						sampleStrippedBytes_jfieldId = JNIEnv.GetFieldID (class_ref, "sampleStrippedBytes", "[B");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, sampleStrippedBytes_jfieldId);
					return JavaArray<byte>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (sampleStrippedBytes_jfieldId == IntPtr.Zero)
						sampleStrippedBytes_jfieldId = JNIEnv.GetFieldID (class_ref, "sampleStrippedBytes", "[B");
					IntPtr native_value = JavaArray<byte>.ToLocalJniHandle (value);
					try {
						
						JNIEnv.SetField (Handle, sampleStrippedBytes_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Long field with descriptor J, handled like CodecDelayNs.
			/// </summary>
			static IntPtr seekPreRollNs_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='seekPreRollNs']"
			[Register ("seekPreRollNs")]
			public long SeekPreRollNs {
				get {
					if (seekPreRollNs_jfieldId == IntPtr.Zero)
						seekPreRollNs_jfieldId = JNIEnv.GetFieldID (class_ref, "seekPreRollNs", "J");
					return JNIEnv.GetLongField (Handle, seekPreRollNs_jfieldId);
				}
				set {
					if (seekPreRollNs_jfieldId == IntPtr.Zero)
						seekPreRollNs_jfieldId = JNIEnv.GetFieldID (class_ref, "seekPreRollNs", "J");
					try {
						
						JNIEnv.SetField (Handle, seekPreRollNs_jfieldId, value);
					} finally {
					}
				}
			}

			static IntPtr trackOutput_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='trackOutput']"
			[Register ("trackOutput")]
			public ITrackOutput TrackOutput {
				get {
					if (trackOutput_jfieldId == IntPtr.Zero)
						trackOutput_jfieldId = JNIEnv.GetFieldID (class_ref, "trackOutput", "Lcom/google/android/exoplayer/extractor/TrackOutput;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, trackOutput_jfieldId);
					// The local reference is passed to GetObject with TransferLocalRef, which
					// returns the ITrackOutput peer for it and takes over the reference.
					return Java.Lang.Object.GetObject<Xamarin.Exoplayer.Extractor.ITrackOutput> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (trackOutput_jfieldId == IntPtr.Zero)
						trackOutput_jfieldId = JNIEnv.GetFieldID (class_ref, "trackOutput", "Lcom/google/android/exoplayer/extractor/TrackOutput;");
					// ToLocalJniHandle yields a local reference to value's Java object; after
					// SetField the field holds its own reference, so the local one is deleted.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						
						JNIEnv.SetField (Handle, trackOutput_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr type_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/class[@name='WebmExtractor.TrackFormat']/field[@name='type']"
			[Register ("type")]
			public int Type {
				// Java int field named type; in C# it is the property Type, which is why
				// ThresholdType above uses the fully qualified system type.
				get {
					if (type_jfieldId == IntPtr.Zero)
						type_jfieldId = JNIEnv.GetFieldID (class_ref, "type", "I");
					return JNIEnv.GetIntField (Handle, type_jfieldId);
				}
				set {
					if (type_jfieldId == IntPtr.Zero)
						type_jfieldId = JNIEnv.GetFieldID (class_ref, "type", "I");
					try {
						
						JNIEnv.SetField (Handle, type_jfieldId, value);
					} finally {
					}
				}
			}

		}

		[Register ("sniff", "(Lcom/google/android/exoplayer/extractor/ExtractorInput;)Z", "")]
		public unsafe bool Sniff (global::Xamarin.Exoplayer.Extractor.IExtractorInput p0)
		{
			// Passes the input as the single object argument of (Lcom/…/ExtractorInput;)Z and
			// returns the Java boolean as a C# bool.
			if (id_sniff_Lcom_google_android_exoplayer_extractor_ExtractorInput_ == IntPtr.Zero)
				id_sniff_Lcom_google_android_exoplayer_extractor_ExtractorInput_ = JNIEnv.GetMethodID (class_ref, "sniff", "(Lcom/google/android/exoplayer/extractor/ExtractorInput;)Z");
			return JNIEnv.CallBooleanMethod (Handle, id_sniff_Lcom_google_android_exoplayer_extractor_ExtractorInput_, new JValue (p0));
		}

		[Register ("read", "(Lcom/google/android/exoplayer/extractor/ExtractorInput;Lcom/google/android/exoplayer/extractor/PositionHolder;)I", "")]
		public unsafe int Read (global::Xamarin.Exoplayer.Extractor.IExtractorInput p0, global::Xamarin.Exoplayer.Extractor.PositionHolder p1)
		{
			// Passes the input and the position holder as two object arguments in that order and
			// returns the Java int, which can be checked against InterfaceConsts.
			if (id_read_Lcom_google_android_exoplayer_extractor_ExtractorInput_Lcom_google_android_exoplayer_extractor_PositionHolder_ == IntPtr.Zero)
				id_read_Lcom_google_android_exoplayer_extractor_ExtractorInput_Lcom_google_android_exoplayer_extractor_PositionHolder_ = JNIEnv.GetMethodID (class_ref, "read", "(Lcom/google/android/exoplayer/extractor/ExtractorInput;Lcom/google/android/exoplayer/extractor/PositionHolder;)I");
			return JNIEnv.CallIntMethod (Handle, id_read_Lcom_google_android_exoplayer_extractor_ExtractorInput_Lcom_google_android_exoplayer_extractor_PositionHolder_, new JValue (p0), new JValue (p1));
		}

		[Register ("init", "(Lcom/google/android/exoplayer/extractor/ExtractorOutput;)V", "")]
		public unsafe void Init (global::Xamarin.Exoplayer.Extractor.IExtractorOutput p0)
		{
			// Passes p0 as the one object argument of the Java init method; nothing is returned.
			if (id_init_Lcom_google_android_exoplayer_extractor_ExtractorOutput_ == IntPtr.Zero)
				id_init_Lcom_google_android_exoplayer_extractor_ExtractorOutput_ = JNIEnv.GetMethodID (class_ref, "init", "(Lcom/google/android/exoplayer/extractor/ExtractorOutput;)V");
			JNIEnv.CallVoidMethod (Handle, id_init_Lcom_google_android_exoplayer_extractor_ExtractorOutput_, new JValue (p0));
		}
	}
}
