/*
 * Binds an abstract Java media-chunk class so that managed code can call into Java instances and
 * can also subclass the class in C#. Outward calls use JNI method and field IDs that are looked up
 * on first use and cached in static fields, against the class reference that class_ref caches.
 * Inward calls run the other way. Each Get...Handler connector builds its delegate once, and the
 * matching n_ method finds the managed peer for the Java this and forwards to the abstract or
 * virtual member. BaseMediaChunkInvoker implements the abstract members with plain JNI calls, for
 * Java objects that have no managed subclass.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Chunk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='BaseMediaChunk']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/chunk/BaseMediaChunk", DoNotGenerateAcw=true)]
	public abstract partial class BaseMediaChunk : global::Xamarin.Exoplayer.Chunk.MediaChunk {
		/// <summary>
		/// Field ID of the Java boolean field isMediaFormatFinal, shared by the getter and the
		/// setter. It stays zero until either of them first runs.
		/// </summary>
		static IntPtr isMediaFormatFinal_jfieldId;
		internal static IntPtr java_class_handle;

		protected BaseMediaChunk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='BaseMediaChunk']/field[@name='isMediaFormatFinal']"
		[Register ("isMediaFormatFinal")]
		public bool IsMediaFormatFinal {
			get {
				if (isMediaFormatFinal_jfieldId == IntPtr.Zero)
					isMediaFormatFinal_jfieldId = JNIEnv.GetFieldID (class_ref, "isMediaFormatFinal", "Z");
				// Reads the Java field directly, so the result is whatever the Java object holds
				// at that moment; nothing is cached on the managed side.
				return JNIEnv.GetBooleanField (Handle, isMediaFormatFinal_jfieldId);
			}
			set {
				if (isMediaFormatFinal_jfieldId == IntPtr.Zero)
					isMediaFormatFinal_jfieldId = JNIEnv.GetFieldID (class_ref, "isMediaFormatFinal", "Z");
				try {
					JNIEnv.SetField (Handle, isMediaFormatFinal_jfieldId, value);
				} finally {
				}
			}
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/chunk/BaseMediaChunk", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BaseMediaChunk); }
		}

		/// <summary>
		/// Holds the connector delegate for DrmInitData. It is created on first request, and the
		/// static field keeps it reachable for as long as Java may call it.
		/// </summary>
		static Delegate cb_getDrmInitData;
		static Delegate GetGetDrmInitDataHandler ()
		{
			if (cb_getDrmInitData == null)
				cb_getDrmInitData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDrmInitData);
			return cb_getDrmInitData;
		}

		static IntPtr n_GetDrmInitData (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the Java this reference belongs to the JNI caller, so
			// looking up the peer must neither take it over nor release it.
			global::Xamarin.Exoplayer.Chunk.BaseMediaChunk __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.BaseMediaChunk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a new local reference to the managed result; a null result comes back
			// as a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.DrmInitData);
		}
		
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='BaseMediaChunk']/method[@name='getFirstSampleIndex' and count(parameter)=0]"
		static IntPtr id_getFirstSampleIndex;
		/// <summary>
		/// Not virtual, so there is no managed override point. Every read asks the Java object
		/// through a virtual getFirstSampleIndex call, so a Java subclass's version is the one that
		/// runs.
		/// </summary>
		public int FirstSampleIndex {
			[Register ("getFirstSampleIndex", "()I", "GetGetFirstSampleIndexHandler")]
			get {
				if (id_getFirstSampleIndex == IntPtr.Zero)
					id_getFirstSampleIndex = JNIEnv.GetMethodID (class_ref, "getFirstSampleIndex", "()I");
				try {
										return JNIEnv.CallIntMethod  (Handle, id_getFirstSampleIndex);
				} finally {
				}
			}
		}


		static Delegate cb_getMediaFormat;
		static Delegate GetGetMediaFormatHandler ()
		{
			if (cb_getMediaFormat == null)
				cb_getMediaFormat = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMediaFormat);
			return cb_getMediaFormat;
		}

		static IntPtr n_GetMediaFormat (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Chunk.BaseMediaChunk __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.BaseMediaChunk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MediaFormat);
		}
		
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='BaseMediaChunk']/method[@name='getOutput' and count(parameter)=0]"
		static IntPtr id_getOutput;
		/// <summary>
		/// Protected, so only subclasses see it. GetObject takes over the returned local reference
		/// and gives back either an existing peer or a new wrapper.
		/// </summary>
		protected Xamarin.Exoplayer.Extractor.DefaultTrackOutput Output {
			[Register ("getOutput", "()Lcom/google/android/exoplayer/extractor/DefaultTrackOutput;", "GetGetOutputHandler")]
			get {
				if (id_getOutput == IntPtr.Zero)
					id_getOutput = JNIEnv.GetMethodID (class_ref, "getOutput", "()Lcom/google/android/exoplayer/extractor/DefaultTrackOutput;");
				try {
					return global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Extractor.DefaultTrackOutput> (JNIEnv.CallObjectMethod  (Handle, id_getOutput), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static Delegate cb_init_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_;
		static Delegate GetInit_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_Handler ()
		{
			if (cb_init_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_ == null)
				cb_init_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Init_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_);
			return cb_init_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_;
		}

		/// <summary>
		/// Called from Java when init runs on an object whose class is a managed subclass. The
		/// argument is borrowed from the caller (DoNotTransfer) and passed to the virtual Init, so
		/// a C# override takes effect.
		/// </summary>
		static void n_Init_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Exoplayer.Chunk.BaseMediaChunk __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.BaseMediaChunk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Extractor.DefaultTrackOutput p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.DefaultTrackOutput> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Init (p0);
		}
		static IntPtr id_init_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_;
		
		/// <summary>
		/// Abstract here, so a C# subclass must supply it, and Java reaches that implementation
		/// through n_GetDrmInitData. For plain Java objects, BaseMediaChunkInvoker supplies it with
		/// a JNI call.
		/// </summary>
		public abstract Xamarin.Exoplayer.Drm.DrmInitData DrmInitData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='BaseMediaChunk']/method[@name='getDrmInitData' and count(parameter)=0]"
			[Register ("getDrmInitData", "()Lcom/google/android/exoplayer/drm/DrmInitData;", "GetGetDrmInitDataHandler")]
			get;
		}
		public abstract MediaFormat MediaFormat {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='BaseMediaChunk']/method[@name='getMediaFormat' and count(parameter)=0]"
			[Register ("getMediaFormat", "()Lcom/google/android/exoplayer/MediaFormat;", "GetGetMediaFormatHandler")]
			get;
		}

		[Register ("init", "(Lcom/google/android/exoplayer/extractor/DefaultTrackOutput;)V", "GetInit_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_Handler")]
		public virtual unsafe void Init (global::Xamarin.Exoplayer.Extractor.DefaultTrackOutput p0)
		{
			if (id_init_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_ == IntPtr.Zero)
				id_init_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_ = JNIEnv.GetMethodID (class_ref, "init", "(Lcom/google/android/exoplayer/extractor/DefaultTrackOutput;)V");
			// For a BaseMediaChunkInvoker, GetType() equals its ThresholdType, so a virtual call
			// runs the Java object's own init. For a C# subclass the types differ, so init is
			// called nonvirtually on ThresholdClass. A virtual call in that case would come back
			// through n_Init into the managed override and recurse.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_init_Lcom_google_android_exoplayer_extractor_DefaultTrackOutput_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Lcom/google/android/exoplayer/extractor/DefaultTrackOutput;)V"), new JValue (p0));
		}
	}

	/// <summary>
	/// Registered against the same Java class, so the runtime can wrap in this type a Java
	/// BaseMediaChunk whose concrete class has no managed binding.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/exoplayer/chunk/BaseMediaChunk", DoNotGenerateAcw=true)]
	internal class BaseMediaChunkInvoker : BaseMediaChunk {

		public BaseMediaChunkInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returning its own type makes GetType() == ThresholdType true for invoker instances, so
		/// inherited wrappers such as Init call Java virtually.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BaseMediaChunkInvoker); }
		}


		static IntPtr id_getDrmInitData;
		public override unsafe Xamarin.Exoplayer.Drm.DrmInitData DrmInitData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='BaseMediaChunk']/method[@name='getDrmInitData' and count(parameter)=0]"
			[Register ("getDrmInitData", "()Lcom/google/android/exoplayer/drm/DrmInitData;", "GetGetDrmInitDataHandler")]
			get {
				if (id_getDrmInitData == IntPtr.Zero)
					id_getDrmInitData = JNIEnv.GetMethodID (class_ref, "getDrmInitData", "()Lcom/google/android/exoplayer/drm/DrmInitData;");
				try {
					// A zero handle yields null. Otherwise the wrapper takes over the local
					// reference, so repeated reads do not accumulate references.
					return global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Drm.DrmInitData> (JNIEnv.CallObjectMethod  (Handle, id_getDrmInitData), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getMediaFormat;
		public override unsafe MediaFormat MediaFormat {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='BaseMediaChunk']/method[@name='getMediaFormat' and count(parameter)=0]"
			[Register ("getMediaFormat", "()Lcom/google/android/exoplayer/MediaFormat;", "GetGetMediaFormatHandler")]
			get {
				if (id_getMediaFormat == IntPtr.Zero)
					id_getMediaFormat = JNIEnv.GetMethodID (class_ref, "getMediaFormat", "()Lcom/google/android/exoplayer/MediaFormat;");
				try {
					return global::Java.Lang.Object.GetObject<MediaFormat> (JNIEnv.CallObjectMethod  (Handle, id_getMediaFormat), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Chunk's abstract members are implemented here too, since an invoker must be concrete.
		/// Each one caches its method ID on first use and makes a virtual JNI call, so the Java
		/// object's own implementation runs.
		/// </summary>
		static IntPtr id_bytesLoaded;
		[Register ("bytesLoaded", "()J", "GetBytesLoadedHandler")]
		public override long BytesLoaded ()
		{
			if (id_bytesLoaded == IntPtr.Zero)
				id_bytesLoaded = JNIEnv.GetMethodID (class_ref, "bytesLoaded", "()J");
			try {
				// The signature ()J is a Java long, which maps directly to the C# long result.
				return JNIEnv.CallLongMethod (Handle, id_bytesLoaded);
			} finally {
			}
		}

		static IntPtr id_isLoadCanceled;
		public override bool IsLoadCanceled {
			[Register ("isLoadCanceled", "()Z", "GetIsLoadCanceledHandler")]
			get {
				if (id_isLoadCanceled == IntPtr.Zero)
					id_isLoadCanceled = JNIEnv.GetMethodID (class_ref, "isLoadCanceled", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (Handle, id_isLoadCanceled);
				} finally {
				}
			}
		}

		static IntPtr id_cancelLoad;
		[Register ("cancelLoad", "()V", "GetCancelLoadHandler")]
		public override void CancelLoad ()
		{
			if (id_cancelLoad == IntPtr.Zero)
				id_cancelLoad = JNIEnv.GetMethodID (class_ref, "cancelLoad", "()V");
			try {
				JNIEnv.CallVoidMethod (Handle, id_cancelLoad);
			} finally {
			}
		}

		static IntPtr id_load;
		[Register ("load", "()V", "GetLoadHandler")]
		public override void Load ()
		{
			if (id_load == IntPtr.Zero)
				id_load = JNIEnv.GetMethodID (class_ref, "load", "()V");
			try {
				JNIEnv.CallVoidMethod (Handle, id_load);
			} finally {
			}
		}

	}
}
