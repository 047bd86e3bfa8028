/*
 * Wraps the Java MediaCodecUtil class and its nested types so managed code can reach them through
 * JNI. Static and instance calls follow the same path: resolve the Java class reference, look up a
 * method or field ID on first use and cache it, then call through JNIEnv with arguments wrapped as
 * JValue. CodecKey exposes two Java fields as read-write properties. The list types expose
 * getCodecCount, getCodecInfoAt, isSecurePlaybackSupported and secureDecodersExplicit.
 * IMediaCodecListCompatInvoker works in both directions: it forwards managed calls to a Java
 * object that implements the interface, and its static n_ callbacks let Java call a managed
 * implementation.
 */
using System;
using Android.Media;
using Android.Runtime;

namespace Xamarin.Exoplayer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecUtil", DoNotGenerateAcw=true)]
	public sealed partial class MediaCodecUtil : global::Java.Lang.Object {
		/// <summary>
		/// Class handle that FindClass fills on the first class_ref read; it stays zero until then.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Passes the cached handle by reference, so the first lookup is stored and reused by later
		/// reads.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecUtil", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java instance; transfer tells the base class whether it takes over the
		/// reference in javaReference.
		/// </summary>
		internal MediaCodecUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Reports this wrapper's Java class and managed type to the base Java.Lang.Object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MediaCodecUtil); }
		}

		static IntPtr id_isH264ProfileSupported_II;

		static IntPtr id_isSizeAndRateSupportedV21_Ljava_lang_String_ZIID;

		static IntPtr id_maxH264DecodableFrameSize;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/method[@name='maxH264DecodableFrameSize' and count(parameter)=0]"
		[Register ("maxH264DecodableFrameSize", "()I", "")]
		public static int MaxH264DecodableFrameSize ()
		{
			// The method is static, so the ID comes from GetStaticMethodID and the call is made on
			// the class reference instead of an instance Handle.
			if (id_maxH264DecodableFrameSize == IntPtr.Zero)
				id_maxH264DecodableFrameSize = JNIEnv.GetStaticMethodID (class_ref, "maxH264DecodableFrameSize", "()I");
			try {
				// Returns the Java int as is; this wrapper applies no range check to it.
				return JNIEnv.CallStaticIntMethod  (class_ref, id_maxH264DecodableFrameSize);
			} finally {
			}
		}

		static IntPtr id_getDecoderInfo_Ljava_lang_String_Z;

		static IntPtr id_warmCodec_Ljava_lang_String_Z;
		[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecUtil$CodecKey", DoNotGenerateAcw=true)]
		public sealed partial class CodecKey : global::Java.Lang.Object {
			/// <summary>
			/// CodecKey keeps its own class handle, separate from the outer class, because it maps
			/// to the nested Java class MediaCodecUtil$CodecKey.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecUtil$CodecKey", ref java_class_handle);
				}
			}

			internal CodecKey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CodecKey); }
			}

			static IntPtr id_ctor_Ljava_lang_String_Z;

			/// <summary>
			/// Field ID shared by the getter and the setter; whichever runs first looks it up.
			/// </summary>
			static IntPtr mimeType_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/class[@name='CodecKey']/field[@name='mimeType']"
			[Register ("mimeType")]
			public string MimeType {
				get {
					if (mimeType_jfieldId == IntPtr.Zero)
						mimeType_jfieldId = JNIEnv.GetFieldID (class_ref, "mimeType", "Ljava/lang/String;");
					// GetObjectField returns a local reference. Passing TransferLocalRef to
					// GetString lets that reference be released after the text is copied, so
					// repeated reads don't accumulate local references.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, mimeType_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (mimeType_jfieldId == IntPtr.Zero)
						mimeType_jfieldId = JNIEnv.GetFieldID (class_ref, "mimeType", "Ljava/lang/String;");
					// The managed value becomes a new local Java string. It is deleted in finally
					// after SetField, even if SetField throws, while the Java field keeps its own
					// reference to the string.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, mimeType_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// The JNI type code "Z" is a Java boolean; the getter reads it with GetBooleanField
			/// and the setter passes the managed bool straight to SetField.
			/// </summary>
			static IntPtr secure_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/class[@name='CodecKey']/field[@name='secure']"
			[Register ("secure")]
			public bool Secure {
				get {
					if (secure_jfieldId == IntPtr.Zero)
						secure_jfieldId = JNIEnv.GetFieldID (class_ref, "secure", "Z");
					return JNIEnv.GetBooleanField (Handle, secure_jfieldId);
				}
				set {
					if (secure_jfieldId == IntPtr.Zero)
						secure_jfieldId = JNIEnv.GetFieldID (class_ref, "secure", "Z");
					JNIEnv.SetField (Handle, secure_jfieldId, value);
				}
			}

		}
		[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecUtil$DecoderQueryException", DoNotGenerateAcw=true)]
		public class DecoderQueryException : global::Java.Lang.Exception {
			/// <summary>
			/// The constructor is protected, so wrappers come only from existing Java exception
			/// handles, not from managed construction.
			/// </summary>
			protected DecoderQueryException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/interface[@name='MediaCodecListCompat']"
		[Register ("com/google/android/exoplayer/MediaCodecUtil$MediaCodecListCompat", "", "Xamarin.Exoplayer.MediaCodecUtil/IMediaCodecListCompatInvoker")]
		internal interface IMediaCodecListCompat : IJavaObject {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/interface[@name='MediaCodecListCompat']/method[@name='getCodecCount' and count(parameter)=0]"
			int CodecCount {
				// The handler name and assembly-qualified invoker type tell the runtime which
				// static method supplies the callback when Java calls getCodecCount on a managed
				// implementation.
				[Register ("getCodecCount", "()I", "GetGetCodecCountHandler:Xamarin.Exoplayer.MediaCodecUtil/IMediaCodecListCompatInvoker, XamarinExoPlayer")]
				get;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/interface[@name='MediaCodecListCompat']/method[@name='getCodecInfoAt' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getCodecInfoAt", "(I)Landroid/media/MediaCodecInfo;", "GetGetCodecInfoAt_IHandler:Xamarin.Exoplayer.MediaCodecUtil/IMediaCodecListCompatInvoker, XamarinExoPlayer")]
			MediaCodecInfo GetCodecInfoAt (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/interface[@name='MediaCodecListCompat']/method[@name='isSecurePlaybackSupported' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.media.MediaCodecInfo.CodecCapabilities']]"
			[Register ("isSecurePlaybackSupported", "(Ljava/lang/String;Landroid/media/MediaCodecInfo$CodecCapabilities;)Z", "GetIsSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_Handler:Xamarin.Exoplayer.MediaCodecUtil/IMediaCodecListCompatInvoker, XamarinExoPlayer")]
			bool IsSecurePlaybackSupported (string p0, MediaCodecInfo.CodecCapabilities p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/interface[@name='MediaCodecListCompat']/method[@name='secureDecodersExplicit' and count(parameter)=0]"
			[Register ("secureDecodersExplicit", "()Z", "GetSecureDecodersExplicitHandler:Xamarin.Exoplayer.MediaCodecUtil/IMediaCodecListCompatInvoker, XamarinExoPlayer")]
			bool SecureDecodersExplicit ();

		}
		[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecUtil$MediaCodecListCompat", DoNotGenerateAcw=true)]
		internal partial class IMediaCodecListCompatInvoker : global::Java.Lang.Object, IMediaCodecListCompat {
			/// <summary>
			/// Global reference to the runtime class of the wrapped object, not the interface, so
			/// method IDs are looked up on the object's actual class. It is released in Dispose.
			/// </summary>
			IntPtr class_ref;
			/// <summary>
			/// Interface class reference, used by Validate to check that a handle implements
			/// MediaCodecListCompat.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecUtil$MediaCodecListCompat");

			/// <summary>
			/// Validate runs before the base constructor takes the handle, so a handle of the wrong
			/// type throws InvalidCastException before any wrapper exists.
			/// </summary>
			public IMediaCodecListCompatInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. Promoting it to a global reference
				// lets class_ref outlive the current JNI frame, and the local reference is deleted
				// right away.
				var __h = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (__h);
				JNIEnv.DeleteLocalRef (__h);
			}

			/// <summary>
			/// Hides the base GetObject so callers get the interface type, using the generic lookup
			/// that finds or creates the managed wrapper for handle.
			/// </summary>
			public static new IMediaCodecListCompat GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<IMediaCodecListCompat> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.MediaCodecUtil.MediaCodecListCompat"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference and zeroes the field, so a repeated Dispose skips
			/// the delete; the base cleanup runs after that.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IMediaCodecListCompatInvoker); }
			}

			/// <summary>
			/// Built on the first request and kept in a static field, so the runtime always
			/// receives the same delegate and it stays reachable while Java may call it.
			/// </summary>
			static Delegate cb_getCodecCount;
			static Delegate GetGetCodecCountHandler ()
			{
				if (cb_getCodecCount == null)
					cb_getCodecCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCodecCount);
				return cb_getCodecCount;
			}

			/// <summary>
			/// Entry point for Java calls. It finds the managed object behind native__this with
			/// DoNotTransfer, because that reference belongs to the JNI frame, and returns that
			/// object's CodecCount.
			/// </summary>
			static int n_GetCodecCount (IntPtr jnienv, IntPtr native__this)
			{
				global::Xamarin.Exoplayer.MediaCodecUtil.IMediaCodecListCompat __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecUtil.IMediaCodecListCompat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.CodecCount;
			}

			/// <summary>
			/// Instance field rather than static: each invoker may wrap a different Java class, and
			/// a method ID belongs to the class it was looked up on.
			/// </summary>
			IntPtr id_getCodecCount;
			public int CodecCount {
				get {
					if (id_getCodecCount == IntPtr.Zero)
						id_getCodecCount = JNIEnv.GetMethodID (class_ref, "getCodecCount", "()I");
					return JNIEnv.CallIntMethod (Handle, id_getCodecCount);
				}
			}

			static Delegate cb_getCodecInfoAt_I;
			static Delegate GetGetCodecInfoAt_IHandler ()
			{
				if (cb_getCodecInfoAt_I == null)
					cb_getCodecInfoAt_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetCodecInfoAt_I);
				return cb_getCodecInfoAt_I;
			}

			/// <summary>
			/// The managed result goes back to Java as a local reference created by
			/// ToLocalJniHandle, which then belongs to the JNI frame of this call.
			/// </summary>
			static IntPtr n_GetCodecInfoAt_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Xamarin.Exoplayer.MediaCodecUtil.IMediaCodecListCompat __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecUtil.IMediaCodecListCompat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.GetCodecInfoAt (p0));
			}

			IntPtr id_getCodecInfoAt_I;

			static Delegate cb_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_;
			static Delegate GetIsSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_Handler ()
			{
				if (cb_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_ == null)
					cb_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_IsSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_);
				return cb_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_;
			}

			static bool n_IsSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Xamarin.Exoplayer.MediaCodecUtil.IMediaCodecListCompat __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecUtil.IMediaCodecListCompat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Both arguments are references borrowed from Java, so they are converted with
				// DoNotTransfer and left for JNI to release.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				Android.Media.MediaCodecInfo.CodecCapabilities p1 = global::Java.Lang.Object.GetObject<Android.Media.MediaCodecInfo.CodecCapabilities> (native_p1, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.IsSecurePlaybackSupported (p0, p1);
				return __ret;
			}

			IntPtr id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_;

			static Delegate cb_secureDecodersExplicit;
			static Delegate GetSecureDecodersExplicitHandler ()
			{
				if (cb_secureDecodersExplicit == null)
					cb_secureDecodersExplicit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_SecureDecodersExplicit);
				return cb_secureDecodersExplicit;
			}

			static bool n_SecureDecodersExplicit (IntPtr jnienv, IntPtr native__this)
			{
				global::Xamarin.Exoplayer.MediaCodecUtil.IMediaCodecListCompat __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.MediaCodecUtil.IMediaCodecListCompat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SecureDecodersExplicit ();
			}

			IntPtr id_secureDecodersExplicit;
			public bool SecureDecodersExplicit ()
			{
				// The ID is cached but the result is not, so each call reaches the Java object.
				if (id_secureDecodersExplicit == IntPtr.Zero)
					id_secureDecodersExplicit = JNIEnv.GetMethodID (class_ref, "secureDecodersExplicit", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_secureDecodersExplicit);
			}

			public unsafe bool IsSecurePlaybackSupported (string p0, global::Android.Media.MediaCodecInfo.CodecCapabilities p1)
			{
				if (id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_ == IntPtr.Zero)
					id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_ = JNIEnv.GetMethodID (class_ref, "isSecurePlaybackSupported", "(Ljava/lang/String;Landroid/media/MediaCodecInfo$CodecCapabilities;)Z");
				// The string argument needs its own Java string, and its local reference is
				// deleted in finally whether or not the call throws. p1 is passed as its existing
				// Java handle.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					return JNIEnv.CallBooleanMethod (Handle, id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_, new JValue (native_p0), new JValue (p1));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			public unsafe global::Android.Media.MediaCodecInfo GetCodecInfoAt (int p0)
			{
				if (id_getCodecInfoAt_I == IntPtr.Zero)
					id_getCodecInfoAt_I = JNIEnv.GetMethodID (class_ref, "getCodecInfoAt", "(I)Landroid/media/MediaCodecInfo;");
				// CallObjectMethod returns a local reference. TransferLocalRef hands it to the
				// returned MediaCodecInfo wrapper, and a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodecInfo> (JNIEnv.CallObjectMethod (Handle, id_getCodecInfoAt_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecUtil$MediaCodecListCompatV21", DoNotGenerateAcw=true)]
		public sealed partial class MediaCodecListCompatV21 : global::Java.Lang.Object, global::Xamarin.Exoplayer.MediaCodecUtil.IMediaCodecListCompat {
			/// <summary>
			/// Unlike the invoker, this type wraps one known Java class, so its class handle and
			/// method IDs are static and shared by all instances.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecUtil$MediaCodecListCompatV21", ref java_class_handle);
				}
			}

			internal MediaCodecListCompatV21 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MediaCodecListCompatV21); }
			}

			static IntPtr id_ctor_Z;
			public int CodecCount {
				[Register ("getCodecCount", "()I", "GetGetCodecCountHandler")]
				get {
					// Reads id_getCodecCount, which is declared further down; static fields start
					// at zero, so declaration order has no effect on the lazy lookup.
					if (id_getCodecCount == IntPtr.Zero)
						id_getCodecCount = JNIEnv.GetMethodID (class_ref, "getCodecCount", "()I");
					return JNIEnv.CallIntMethod (Handle, id_getCodecCount);
				}
			}


			static IntPtr id_getCodecInfoAt_I;
			static IntPtr id_getCodecCount;

			static IntPtr id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_;

			static IntPtr id_secureDecodersExplicit;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/class[@name='MediaCodecListCompatV21']/method[@name='secureDecodersExplicit' and count(parameter)=0]"
			[Register ("secureDecodersExplicit", "()Z", "")]
			public bool SecureDecodersExplicit ()
			{
				if (id_secureDecodersExplicit == IntPtr.Zero)
					id_secureDecodersExplicit = JNIEnv.GetMethodID (class_ref, "secureDecodersExplicit", "()Z");
				// Each call goes to the wrapped Java object; only the method ID is kept between
				// calls.
				return JNIEnv.CallBooleanMethod  (Handle, id_secureDecodersExplicit);
			}

			[Register ("isSecurePlaybackSupported", "(Ljava/lang/String;Landroid/media/MediaCodecInfo$CodecCapabilities;)Z", "")]
			public unsafe bool IsSecurePlaybackSupported (string p0, global::Android.Media.MediaCodecInfo.CodecCapabilities p1)
			{
				if (id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_ == IntPtr.Zero)
					id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_ = JNIEnv.GetMethodID (class_ref, "isSecurePlaybackSupported", "(Ljava/lang/String;Landroid/media/MediaCodecInfo$CodecCapabilities;)Z");
				// The temporary Java string is freed in finally, so an exception from the call
				// does not leak the local reference.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					return JNIEnv.CallBooleanMethod (Handle, id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_, new JValue (native_p0), new JValue (p1));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("getCodecInfoAt", "(I)Landroid/media/MediaCodecInfo;", "")]
			public unsafe global::Android.Media.MediaCodecInfo GetCodecInfoAt (int p0)
			{
				if (id_getCodecInfoAt_I == IntPtr.Zero)
					id_getCodecInfoAt_I = JNIEnv.GetMethodID (class_ref, "getCodecInfoAt", "(I)Landroid/media/MediaCodecInfo;");
				// The returned local reference is given to the wrapper with TransferLocalRef, so
				// this method leaves no local reference behind.
				return global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodecInfo> (JNIEnv.CallObjectMethod (Handle, id_getCodecInfoAt_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}
		}
		[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaCodecUtil$MediaCodecListCompatV16", DoNotGenerateAcw=true)]
		public sealed partial class MediaCodecListCompatV16 : global::Java.Lang.Object, global::Xamarin.Exoplayer.MediaCodecUtil.IMediaCodecListCompat {
			/// <summary>
			/// Same pattern as MediaCodecListCompatV21, but with its own class handle and IDs,
			/// because a method ID looked up on one class cannot be used with the other.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/android/exoplayer/MediaCodecUtil$MediaCodecListCompatV16", ref java_class_handle);
				}
			}

			internal MediaCodecListCompatV16 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MediaCodecListCompatV16); }
			}

			static IntPtr id_getCodecCount;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/class[@name='MediaCodecListCompatV16']/method[@name='getCodecCount' and count(parameter)=0]"
			public int CodecCount {
				[Register ("getCodecCount", "()I", "GetGetCodecCountHandler")]
				get {
					if (id_getCodecCount == IntPtr.Zero)
						id_getCodecCount = JNIEnv.GetMethodID (class_ref, "getCodecCount", "()I");
					// Returns the count reported by the Java object; no bounds are kept on the
					// managed side.
					return JNIEnv.CallIntMethod  (Handle, id_getCodecCount);
				}
			}


			static IntPtr id_getCodecInfoAt_I;

			static IntPtr id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_;

			static IntPtr id_secureDecodersExplicit;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='MediaCodecUtil']/class[@name='MediaCodecListCompatV16']/method[@name='secureDecodersExplicit' and count(parameter)=0]"
			[Register ("secureDecodersExplicit", "()Z", "")]
			public bool SecureDecodersExplicit ()
			{
				if (id_secureDecodersExplicit == IntPtr.Zero)
					id_secureDecodersExplicit = JNIEnv.GetMethodID (class_ref, "secureDecodersExplicit", "()Z");
				// The boolean comes straight from the Java method on each call.
				return JNIEnv.CallBooleanMethod  (Handle, id_secureDecodersExplicit);
			}

			[Register ("isSecurePlaybackSupported", "(Ljava/lang/String;Landroid/media/MediaCodecInfo$CodecCapabilities;)Z", "")]
			public unsafe bool IsSecurePlaybackSupported (string p0, global::Android.Media.MediaCodecInfo.CodecCapabilities p1)
			{
				if (id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_ == IntPtr.Zero)
					id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_ = JNIEnv.GetMethodID (class_ref, "isSecurePlaybackSupported", "(Ljava/lang/String;Landroid/media/MediaCodecInfo$CodecCapabilities;)Z");
				// The Java string for p0 lives only for this call and is deleted in finally.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					return JNIEnv.CallBooleanMethod (Handle, id_isSecurePlaybackSupported_Ljava_lang_String_Landroid_media_MediaCodecInfo_CodecCapabilities_, new JValue (native_p0), new JValue (p1));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("getCodecInfoAt", "(I)Landroid/media/MediaCodecInfo;", "")]
			public unsafe global::Android.Media.MediaCodecInfo GetCodecInfoAt (int p0)
			{
				if (id_getCodecInfoAt_I == IntPtr.Zero)
					id_getCodecInfoAt_I = JNIEnv.GetMethodID (class_ref, "getCodecInfoAt", "(I)Landroid/media/MediaCodecInfo;");
				// The index goes to Java unchecked; the Java side decides what happens with an
				// index outside the codec count.
				return global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodecInfo> (JNIEnv.CallObjectMethod (Handle, id_getCodecInfoAt_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
