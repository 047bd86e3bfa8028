/*
 * Exposes the Java HttpDataSource exception classes and the HttpDataSource interface's static
 * predicate to managed code through JNI. Each property looks up its Java field ID on first use and
 * caches it in a static IntPtr, where zero means not yet looked up. It then reads or writes that
 * field on the wrapped Java instance through Handle. Each class finds its Java class through its
 * own class_ref, and the two derived exception classes hide the base class_ref and
 * java_class_handle with new, so their field lookups run against their own class. Object values
 * cross the boundary as local references that are either handed to a wrapper or deleted in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Android.Runtime;

namespace Xamarin.Exoplayer.Upstream {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='HttpDataSource.HttpDataSourceException']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/upstream/HttpDataSource$HttpDataSourceException", DoNotGenerateAcw=true)]
	public class HttpDataSourceHttpDataSourceException : global::Java.IO.IOException {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='HttpDataSource.HttpDataSourceException']/field[@name='dataSpec']"
		[Register ("dataSpec")]
		public global::Xamarin.Exoplayer.Upstream.DataSpec DataSpec {
			// The field ID is resolved against this class's class_ref. The local reference from
			// GetObjectField is handed to the DataSpec wrapper with TransferLocalRef, so the
			// getter does not delete it itself.
			get {
				if (dataSpec_jfieldId == IntPtr.Zero)
					dataSpec_jfieldId = JNIEnv.GetFieldID (class_ref, "dataSpec", "Lcom/google/android/exoplayer/upstream/DataSpec;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, dataSpec_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.DataSpec> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (dataSpec_jfieldId == IntPtr.Zero)
					dataSpec_jfieldId = JNIEnv.GetFieldID (class_ref, "dataSpec", "Lcom/google/android/exoplayer/upstream/DataSpec;");
				// ToLocalJniHandle makes a new local reference for value, and the finally block
				// deletes it even when SetField throws, so repeated sets do not pile up local
				// references in the current JNI frame.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, dataSpec_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Cached field ID shared by the dataSpec getter and setter; IntPtr.Zero means it has not
		/// been resolved yet.
		/// </summary>
		internal static IntPtr dataSpec_jfieldId;

		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java exception handle; transfer tells the base class whether it takes
		/// ownership of that reference.
		/// </summary>
		protected HttpDataSourceHttpDataSourceException (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// FindClass stores the class handle in java_class_handle on the first call and reuses it
		/// afterwards.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/upstream/HttpDataSource$HttpDataSourceException", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the binding runtime which Java class and managed
		/// type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (HttpDataSourceHttpDataSourceException); }
		}
		static IntPtr id_ctor_Ljava_lang_String_Ljava_io_IOException_Lcom_google_android_exoplayer_upstream_DataSpec_;
		static IntPtr id_ctor_Ljava_io_IOException_Lcom_google_android_exoplayer_upstream_DataSpec_;
		static IntPtr id_ctor_Ljava_lang_String_Lcom_google_android_exoplayer_upstream_DataSpec_;
		static IntPtr id_ctor_Lcom_google_android_exoplayer_upstream_DataSpec_;
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='HttpDataSource.InvalidContentTypeException']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/upstream/HttpDataSource$InvalidContentTypeException", DoNotGenerateAcw=true)]
	public sealed class HttpDataSourceInvalidContentTypeException : global::Xamarin.Exoplayer.Upstream.HttpDataSourceHttpDataSourceException {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='HttpDataSource.InvalidContentTypeException']/field[@name='contentType']"
		[Register ("contentType")]
		public string ContentType {
			get {
				if (contentType_jfieldId == IntPtr.Zero)
					contentType_jfieldId = JNIEnv.GetFieldID (class_ref, "contentType", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, contentType_jfieldId);
				// GetString turns the Java string into a managed string and, with
				// TransferLocalRef, releases the local reference it was given.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (contentType_jfieldId == IntPtr.Zero)
					contentType_jfieldId = JNIEnv.GetFieldID (class_ref, "contentType", "Ljava/lang/String;");
				// NewString creates a Java string local reference from value, which is deleted
				// once the field has been set.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, contentType_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		internal static IntPtr contentType_jfieldId;

		/// <summary>
		/// Hides the base class's handle so this class caches its own Java class instead of
		/// overwriting the parent's cached class.
		/// </summary>
		internal static new IntPtr java_class_handle;

		internal HttpDataSourceInvalidContentTypeException (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Resolves the InvalidContentTypeException class itself, so contentType is looked up on
		/// the class that declares it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/upstream/HttpDataSource$InvalidContentTypeException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (HttpDataSourceInvalidContentTypeException); }
		}
		static new IntPtr id_ctor_Ljava_lang_String_Lcom_google_android_exoplayer_upstream_DataSpec_;
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='HttpDataSource.InvalidResponseCodeException']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/upstream/HttpDataSource$InvalidResponseCodeException", DoNotGenerateAcw=true)]
	public sealed class HttpDataSourceInvalidResponseCodeException : global::Xamarin.Exoplayer.Upstream.HttpDataSourceHttpDataSourceException {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='HttpDataSource.InvalidResponseCodeException']/field[@name='headerFields']"
		[Register ("headerFields")]
		public System.Collections.IDictionary HeaderFields {
			get {
				if (headerFields_jfieldId == IntPtr.Zero)
					headerFields_jfieldId = JNIEnv.GetFieldID (class_ref, "headerFields", "Ljava/util/Map;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, headerFields_jfieldId);
				// FromJniHandle presents the Java Map as a managed IDictionary and takes over the
				// local reference.
				return JavaDictionary.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (headerFields_jfieldId == IntPtr.Zero)
					headerFields_jfieldId = JNIEnv.GetFieldID (class_ref, "headerFields", "Ljava/util/Map;");
				// JavaDictionary.ToLocalJniHandle turns the managed dictionary into a Java Map
				// local reference, released in finally after SetField.
				IntPtr native_value = JavaDictionary.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, headerFields_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		internal static IntPtr headerFields_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='HttpDataSource.InvalidResponseCodeException']/field[@name='responseCode']"
		[Register ("responseCode")]
		public int ResponseCode {
			get {
				if (responseCode_jfieldId == IntPtr.Zero)
					responseCode_jfieldId = JNIEnv.GetFieldID (class_ref, "responseCode", "I");
				// responseCode is a primitive int, so neither accessor creates or releases any
				// reference.
				int __ret = JNIEnv.GetIntField (Handle, responseCode_jfieldId);
				return __ret;
			}
			set {
				if (responseCode_jfieldId == IntPtr.Zero)
					responseCode_jfieldId = JNIEnv.GetFieldID (class_ref, "responseCode", "I");
				JNIEnv.SetField (Handle, responseCode_jfieldId, value);
			}
		}
		internal static IntPtr responseCode_jfieldId;

		/// <summary>
		/// Hides the base handle for the same reason as in InvalidContentTypeException: each class
		/// keeps its own cached Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;

		internal HttpDataSourceInvalidResponseCodeException (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/upstream/HttpDataSource$InvalidResponseCodeException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (HttpDataSourceInvalidResponseCodeException); }
		}
		static IntPtr id_ctor_ILjava_util_Map_Lcom_google_android_exoplayer_upstream_DataSpec_;
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='HttpDataSource']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/upstream/HttpDataSource")]
	public abstract class HttpDataSource {

		static IntPtr REJECT_PAYWALL_TYPES_jfieldId;

		/// <summary>
		/// Resolved once in the static initializer, unlike the lazy class_ref properties of the
		/// exception classes.
		/// </summary>
		internal static IntPtr class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/upstream/HttpDataSource");

		/// <summary>
		/// The internal constructor keeps code outside this assembly from deriving from the type,
		/// which only holds the interface's static member.
		/// </summary>
		internal HttpDataSource ()
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='HttpDataSource']/field[@name='REJECT_PAYWALL_TYPES']"
		[Register ("REJECT_PAYWALL_TYPES")]
		public static global::Xamarin.Exoplayer.Util.IPredicate RejectPaywallTypes {
			// Reads a static field, so it uses class_ref in place of an instance Handle; the field
			// ID is cached in REJECT_PAYWALL_TYPES_jfieldId on first access.
			get {
				if (REJECT_PAYWALL_TYPES_jfieldId == IntPtr.Zero)
					REJECT_PAYWALL_TYPES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REJECT_PAYWALL_TYPES", "Lcom/google/android/exoplayer/util/Predicate;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, REJECT_PAYWALL_TYPES_jfieldId);
				// The local reference to the Java predicate is transferred to the IPredicate
				// wrapper that is returned.
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Util.IPredicate>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	/// <summary>
	/// The private constructor means no instance or subclass can be made, so this type only
	/// re-exposes HttpDataSource's static members through inheritance.
	/// </summary>
	[global::System.Obsolete ("Use the 'HttpDataSource' type. This type will be removed in a future release.")]
	public abstract class HttpDataSourceConsts : global::Xamarin.Exoplayer.Upstream.HttpDataSource {

		private HttpDataSourceConsts ()
		{
		}
	}
}
