/*
 * Binds an abstract Java chunk class: a unit of loading work that carries a data source, a data
 * spec, a format and integer trigger and type codes. It is exposed to managed code as
 * Loader.ILoadable. The Java fields appear as properties that read and write the Java object
 * directly through cached field IDs, so the managed side keeps no copy of them. The abstract
 * BytesLoaded, Load, CancelLoad and IsLoadCanceled members are reached from Java through the n_
 * callbacks and their connectors, which find the managed peer and call the C# implementation.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Chunk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/chunk/Chunk", DoNotGenerateAcw=true)]
	public abstract class Chunk : global::Java.Lang.Object, global::Xamarin.Exoplayer.Upstream.Loader.ILoadable {
		/// <summary>
		/// Field IDs for the five Java instance fields. Each is filled on the first get or set of
		/// its property and reused afterwards, and each depends on class_ref resolving the Java
		/// class.
		/// </summary>
		static IntPtr dataSource_jfieldId;
		static IntPtr dataSpec_jfieldId;
		static IntPtr format_jfieldId;
		static IntPtr trigger_jfieldId;
		static IntPtr type_jfieldId;
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Protected handle constructor, used by subclasses and by the runtime when it wraps an
		/// existing Java chunk.
		/// </summary>
		protected Chunk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TRIGGER_ADAPTIVE']"
		[Register ("TRIGGER_ADAPTIVE")]
		public const int TriggerAdaptive = (int) 3;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TRIGGER_CUSTOM_BASE']"
		[Register ("TRIGGER_CUSTOM_BASE")]
		public const int TriggerCustomBase = (int) 10000;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TRIGGER_INITIAL']"
		[Register ("TRIGGER_INITIAL")]
		public const int TriggerInitial = (int) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TRIGGER_MANUAL']"
		[Register ("TRIGGER_MANUAL")]
		public const int TriggerManual = (int) 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TRIGGER_TRICK_PLAY']"
		[Register ("TRIGGER_TRICK_PLAY")]
		public const int TriggerTrickPlay = (int) 4;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TRIGGER_UNSPECIFIED']"
		[Register ("TRIGGER_UNSPECIFIED")]
		public const int TriggerUnspecified = (int) 0;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TYPE_CUSTOM_BASE']"
		[Register ("TYPE_CUSTOM_BASE")]
		public const int TypeCustomBase = (int) 10000;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TYPE_DRM']"
		[Register ("TYPE_DRM")]
		public const int TypeDrm = (int) 3;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TYPE_MANIFEST']"
		[Register ("TYPE_MANIFEST")]
		public const int TypeManifest = (int) 4;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TYPE_MEDIA']"
		[Register ("TYPE_MEDIA")]
		public const int TypeMedia = (int) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TYPE_MEDIA_INITIALIZATION']"
		[Register ("TYPE_MEDIA_INITIALIZATION")]
		public const int TypeMediaInitialization = (int) 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='TYPE_UNSPECIFIED']"
		[Register ("TYPE_UNSPECIFIED")]
		public const int TypeUnspecified = (int) 0;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='dataSource']"
		[Register ("dataSource")]
		protected Xamarin.Exoplayer.Upstream.IDataSource DataSource {
			// The JNI signature names the Java DataSource interface. GetObject returns a managed
			// IDataSource wrapper, or null for a null field, and takes over the local reference.
			get {
				if (dataSource_jfieldId == IntPtr.Zero)
					dataSource_jfieldId = JNIEnv.GetFieldID (class_ref, "dataSource", "Lcom/google/android/exoplayer/upstream/DataSource;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, dataSource_jfieldId);
				return global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Upstream.IDataSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (dataSource_jfieldId == IntPtr.Zero)
					dataSource_jfieldId = JNIEnv.GetFieldID (class_ref, "dataSource", "Lcom/google/android/exoplayer/upstream/DataSource;");
				// The value becomes a temporary local reference for SetField. The finally block
				// deletes it even if SetField throws, so repeated sets do not leave local
				// references behind.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, dataSource_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='dataSpec']"
		[Register ("dataSpec")]
		public Xamarin.Exoplayer.Upstream.DataSpec DataSpec {
			get {
				if (dataSpec_jfieldId == IntPtr.Zero)
					dataSpec_jfieldId = JNIEnv.GetFieldID (class_ref, "dataSpec", "Lcom/google/android/exoplayer/upstream/DataSpec;");
				// GetObjectField returns a new local reference; TransferLocalRef lets GetObject
				// own it and release it.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, dataSpec_jfieldId);
				return global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Upstream.DataSpec> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (dataSpec_jfieldId == IntPtr.Zero)
					dataSpec_jfieldId = JNIEnv.GetFieldID (class_ref, "dataSpec", "Lcom/google/android/exoplayer/upstream/DataSpec;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, dataSpec_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='format']"
		[Register ("format")]
		public Xamarin.Exoplayer.Chunk.Format Format {
			get {
				if (format_jfieldId == IntPtr.Zero)
					format_jfieldId = JNIEnv.GetFieldID (class_ref, "format", "Lcom/google/android/exoplayer/chunk/Format;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, format_jfieldId);
				return global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.Chunk.Format> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (format_jfieldId == IntPtr.Zero)
					format_jfieldId = JNIEnv.GetFieldID (class_ref, "format", "Lcom/google/android/exoplayer/chunk/Format;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, format_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='trigger']"
		[Register ("trigger")]
		public int Trigger {
			// Trigger is a plain Java int. The Trigger* constants (0 to 4, plus 10000 as the
			// custom base) are named values for it, but the setter stores any int as given with no
			// check.
			get {
				if (trigger_jfieldId == IntPtr.Zero)
					trigger_jfieldId = JNIEnv.GetFieldID (class_ref, "trigger", "I");
				return JNIEnv.GetIntField (Handle, trigger_jfieldId);
			}
			set {
				if (trigger_jfieldId == IntPtr.Zero)
					trigger_jfieldId = JNIEnv.GetFieldID (class_ref, "trigger", "I");
				try {
					JNIEnv.SetField (Handle, trigger_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/field[@name='type']"
		[Register ("type")]
		public int Type {
			// Follows the same pattern as Trigger, using the Type* constants (0 to 4, plus 10000
			// as the custom base). The setter stores any int unchecked.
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

		/// <summary>
		/// FindClass fills java_class_handle on first use and returns the cached reference
		/// afterwards. Every field and method ID in this class is looked up against it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/chunk/Chunk", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Chunk is abstract, so no instance's GetType() equals this value. A C# subclass that
		/// keeps this threshold therefore differs from it, which is how the virtual-call wrappers
		/// recognize it as managed-derived.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Chunk); }
		}

		/// <summary>
		/// Connector delegates are created once, on first request, and kept in statics. The
		/// Register attributes name these Get...Handler methods so the runtime can find them when a
		/// managed subclass is registered with Java.
		/// </summary>
		static Delegate cb_bytesLoaded;
		static Delegate GetBytesLoadedHandler ()
		{
			if (cb_bytesLoaded == null)
				cb_bytesLoaded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_BytesLoaded);
			return cb_bytesLoaded;
		}

		/// <summary>
		/// Runs when Java calls bytesLoaded on a managed subclass; the long result goes back to
		/// Java unchanged.
		/// </summary>
		static long n_BytesLoaded (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Chunk.Chunk __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Chunk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BytesLoaded ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/method[@name='bytesLoaded' and count(parameter)=0]"
		[Register ("bytesLoaded", "()J", "GetBytesLoadedHandler")]
		public abstract long BytesLoaded ();

		static Delegate cb_cancelLoad;
		static Delegate GetCancelLoadHandler ()
		{
			if (cb_cancelLoad == null)
				cb_cancelLoad = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelLoad);
			return cb_cancelLoad;
		}

		static void n_CancelLoad (IntPtr jnienv, IntPtr native__this)
		{
			// The Java this reference is only borrowed, hence DoNotTransfer; the peer found is the
			// managed object whose CancelLoad then runs.
			global::Xamarin.Exoplayer.Chunk.Chunk __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Chunk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CancelLoad ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/method[@name='cancelLoad' and count(parameter)=0]"
		[Register ("cancelLoad", "()V", "GetCancelLoadHandler")]
		public abstract void CancelLoad ();

		static Delegate cb_load;
		static Delegate GetLoadHandler ()
		{
			if (cb_load == null)
				cb_load = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Load);
			return cb_load;
		}

		/// <summary>
		/// Load is forwarded the same way. Because it returns void, the Java caller gets no value
		/// back, only the effects of the C# Load.
		/// </summary>
		static void n_Load (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Chunk.Chunk __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Chunk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Load ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/method[@name='load' and count(parameter)=0]"
		[Register ("load", "()V", "GetLoadHandler")]
		public abstract void Load ();

		static Delegate cb_isLoadCanceled;
		static Delegate GetIsLoadCanceledHandler ()
		{
			if (cb_isLoadCanceled == null)
				cb_isLoadCanceled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLoadCanceled);
			return cb_isLoadCanceled;
		}

		/// <summary>
		/// Reads the peer's C# IsLoadCanceled property and returns it to Java as a boolean.
		/// </summary>
		static bool n_IsLoadCanceled (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Chunk.Chunk __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Chunk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLoadCanceled;
		}
		
		/// <summary>
		/// Abstract property backed by the Java method isLoadCanceled (signature ()Z). The Register
		/// attribute on the getter ties that Java method to GetIsLoadCanceledHandler.
		/// </summary>
		public abstract bool IsLoadCanceled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.chunk']/class[@name='Chunk']/method[@name='isLoadCanceled' and count(parameter)=0]"
			[Register ("isLoadCanceled", "()Z", "GetIsLoadCanceledHandler")]
			get;
		}
	}
}
