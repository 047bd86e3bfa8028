/*
 * Wraps a Java DASH manifest object so managed code can read and write its fields and call its
 * getNextManifestUri method through JNI. Each field property looks up its JNI field ID on first
 * use, caches it in a static, and then reads or writes that field on the Java instance that Handle
 * points to. class_ref finds and caches the Java class that every ID lookup and the constructor
 * need. The nine-argument constructor creates a new Java object, while the handle constructor
 * wraps one that already exists. NextManifestUri calls the Java getter, and n_GetNextManifestUri
 * lets Java reach a managed override of that getter.
 */
using System;
using System.Collections;
using Android.Runtime;

namespace Xamarin.Exoplayer.Dash.Mpd {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/mpd/MediaPresentationDescription", DoNotGenerateAcw=true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Maintainability", "CA1725:ParameterNamesShouldMatchBaseDeclaration",
		Justification="Parameter name must match base Java method name.")]
	public class MediaPresentationDescription : global::Java.Lang.Object, global::Xamarin.Exoplayer.Util.ManifestFetcher.IRedirectingManifest {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/field[@name='availabilityStartTime']"
		[Register ("availabilityStartTime")]
		public long AvailabilityStartTime {
			// The field ID is looked up only while the cached static is still zero, and later
			// calls reuse it; "J" is the JNI type signature for a Java long.
			get {
				if (id_availabilityStartTime == IntPtr.Zero)
					id_availabilityStartTime = JNIEnv.GetFieldID (class_ref, "availabilityStartTime", "J");
				return JNIEnv.GetLongField (Handle, id_availabilityStartTime);
			}
			set {
				if (id_availabilityStartTime == IntPtr.Zero)
					id_availabilityStartTime = JNIEnv.GetFieldID (class_ref, "availabilityStartTime", "J");
				// A long goes straight to SetField with no JNI reference created, so the finally
				// block has nothing to release.
				try {
									JNIEnv.SetField (Handle, id_availabilityStartTime, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/field[@name='duration']"
		[Register ("duration")]
		public long Duration {
			get {
				if (id_duration == IntPtr.Zero)
					id_duration = JNIEnv.GetFieldID (class_ref, "duration", "J");
				return JNIEnv.GetLongField (Handle, id_duration);
			}
			set {
				if (id_duration == IntPtr.Zero)
					id_duration = JNIEnv.GetFieldID (class_ref, "duration", "J");
				try {
									JNIEnv.SetField (Handle, id_duration, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/field[@name='dynamic']"
		[Register ("dynamic")]
		public bool Dynamic {
			// "Z" is the JNI type signature for a Java boolean, so this reads and writes a
			// primitive with no reference handling.
			get {
				if (id_dynamic == IntPtr.Zero)
					id_dynamic = JNIEnv.GetFieldID (class_ref, "dynamic", "Z");
				return JNIEnv.GetBooleanField (Handle, id_dynamic);
			}
			set {
				if (id_dynamic == IntPtr.Zero)
					id_dynamic = JNIEnv.GetFieldID (class_ref, "dynamic", "Z");
				try {
									JNIEnv.SetField (Handle, id_dynamic, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/field[@name='location']"
		[Register ("location")]
		public string Location {
			get {
				if (id_location == IntPtr.Zero)
					id_location = JNIEnv.GetFieldID (class_ref, "location", "Ljava/lang/String;");
				// GetObjectField returns a local reference, and TransferLocalRef passes it to
				// GetString, which turns it into a managed string and takes charge of releasing
				// it.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_location);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_location == IntPtr.Zero)
					id_location = JNIEnv.GetFieldID (class_ref, "location", "Ljava/lang/String;");
				// NewString makes a Java copy of the value as a local reference; the finally
				// deletes it even if SetField throws, while the Java field keeps its own
				// reference.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, id_location, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/field[@name='minBufferTime']"
		[Register ("minBufferTime")]
		public long MinBufferTime {
			get {
				if (id_minBufferTime == IntPtr.Zero)
					id_minBufferTime = JNIEnv.GetFieldID (class_ref, "minBufferTime", "J");
				return JNIEnv.GetLongField (Handle, id_minBufferTime);
			}
			set {
				if (id_minBufferTime == IntPtr.Zero)
					id_minBufferTime = JNIEnv.GetFieldID (class_ref, "minBufferTime", "J");
				try {
									JNIEnv.SetField (Handle, id_minBufferTime, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/field[@name='minUpdatePeriod']"
		[Register ("minUpdatePeriod")]
		public long MinUpdatePeriod {
			get {
				if (id_minUpdatePeriod == IntPtr.Zero)
					id_minUpdatePeriod = JNIEnv.GetFieldID (class_ref, "minUpdatePeriod", "J");
				return JNIEnv.GetLongField (Handle, id_minUpdatePeriod);
			}
			set {
				if (id_minUpdatePeriod == IntPtr.Zero)
					id_minUpdatePeriod = JNIEnv.GetFieldID (class_ref, "minUpdatePeriod", "J");
				try {
									JNIEnv.SetField (Handle, id_minUpdatePeriod, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/field[@name='periods']"
		[Register ("periods")]
		public IList Periods {
			get {
				if (id_periods == IntPtr.Zero)
					id_periods = JNIEnv.GetFieldID (class_ref, "periods", "Ljava/util/List;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_periods);
				// The returned IList is a wrapper around the Java list, and TransferLocalRef gives
				// the wrapper ownership of the local reference.
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_periods == IntPtr.Zero)
					id_periods = JNIEnv.GetFieldID (class_ref, "periods", "Ljava/util/List;");
				// The managed list is converted to a Java list local reference, which is deleted
				// after SetField whether or not the call succeeds.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, id_periods, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/field[@name='timeShiftBufferDepth']"
		[Register ("timeShiftBufferDepth")]
		public long TimeShiftBufferDepth {
			get {
				if (id_timeShiftBufferDepth == IntPtr.Zero)
					id_timeShiftBufferDepth = JNIEnv.GetFieldID (class_ref, "timeShiftBufferDepth", "J");
				return JNIEnv.GetLongField (Handle, id_timeShiftBufferDepth);
			}
			set {
				if (id_timeShiftBufferDepth == IntPtr.Zero)
					id_timeShiftBufferDepth = JNIEnv.GetFieldID (class_ref, "timeShiftBufferDepth", "J");
				try {
									JNIEnv.SetField (Handle, id_timeShiftBufferDepth, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/field[@name='utcTiming']"
		[Register ("utcTiming")]
		public global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement UtcTiming {
			get {
				if (id_utcTiming == IntPtr.Zero)
					id_utcTiming = JNIEnv.GetFieldID (class_ref, "utcTiming", "Lcom/google/android/exoplayer/dash/mpd/UtcTimingElement;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_utcTiming);
				// GetObject gives back a managed UtcTimingElement peer for the Java object and
				// takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_utcTiming == IntPtr.Zero)
					id_utcTiming = JNIEnv.GetFieldID (class_ref, "utcTiming", "Lcom/google/android/exoplayer/dash/mpd/UtcTimingElement;");
				// The managed object is turned into a local JNI reference for SetField and
				// released in the finally block.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, id_utcTiming, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// JNIEnv.FindClass fills this static through its ref parameter, so the class lookup is
		/// done once and reused by all ID lookups.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/dash/mpd/MediaPresentationDescription", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let NextManifestUri tell whether the runtime type is
		/// this class or a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MediaPresentationDescription); }
		}

		/// <summary>
		/// Wraps an existing Java instance; transfer tells the base class how to treat the
		/// reference it is handed.
		/// </summary>
		protected MediaPresentationDescription (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Field IDs cached per class, each zero until its property is first used.
		/// </summary>
		static IntPtr id_availabilityStartTime, id_duration, id_dynamic, id_location, id_minBufferTime, id_minUpdatePeriod, id_periods, id_timeShiftBufferDepth, id_utcTiming;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/constructor[@name='MediaPresentationDescription' and count(parameter)=9 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='boolean'] and parameter[5][@type='long'] and parameter[6][@type='long'] and parameter[7][@type='com.google.android.exoplayer.dash.mpd.UtcTimingElement'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='java.util.List&lt;com.google.android.exoplayer.dash.mpd.Period>']]"
		[Register (".ctor", "(JJJZJJLcom/google/android/exoplayer/dash/mpd/UtcTimingElement;Ljava/lang/String;Ljava/util/List;)V", "")]
		unsafe MediaPresentationDescription (global::System.Int64 p0, global::System.Int64 p1, global::System.Int64 p2, bool p3, global::System.Int64 p4, global::System.Int64 p5, global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement p6, string p7, global::System.Collections.IList p8)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(JJJZJJLcom/google/android/exoplayer/dash/mpd/UtcTimingElement;Ljava/lang/String;Ljava/util/List;)V";
			// If a handle is already set, the Java object already exists, so the constructor
			// returns without creating another.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The string and list arguments become local references before the try block, so the
			// finally can release both once the Java constructor has run.
			global::System.IntPtr native_p7 = JNIEnv.NewString (p7);
			global::System.IntPtr native_p8 = global::Android.Runtime.JavaList.ToLocalJniHandle (p8);
			try {
				// Nine JValues in the order the signature gives: three longs, a boolean, two
				// longs, the UtcTimingElement, the string and the list.
				JValue* __args = stackalloc JValue [9];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				__args [6] = new JValue (p6);
				__args [7] = new JValue (native_p7);
				__args [8] = new JValue (native_p8);
				// The constructor method ID is resolved only once and then cached in a static,
				// like the field IDs.
				if (id_ctor_JJJZJJLcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_lang_String_Ljava_util_List_ == IntPtr.Zero)
					id_ctor_JJJZJJLcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_lang_String_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "<init>", __id);
				// Creation is split in two steps: StartCreateInstance yields the new Java object's
				// handle, SetHandle binds it to this peer, and FinishCreateInstance then completes
				// construction with the same arguments.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_JJJZJJLcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_lang_String_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_JJJZJJLcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_lang_String_Ljava_util_List_, __args);
			} finally {
				// Both local references are deleted here, whether or not construction succeeds;
				// the Java object holds its own references to what it stored.
				JNIEnv.DeleteLocalRef (native_p7);
				JNIEnv.DeleteLocalRef (native_p8);
			}
		}
		static IntPtr id_ctor_JJJZJJLcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_lang_String_Ljava_util_List_;
		static Delegate cb_getNextManifestUri;
		static IntPtr id_getNextManifestUri;
		static Func<IntPtr, IntPtr, IntPtr> dc;
#pragma warning disable 0169
		/// <summary>
		/// The native callback delegate is created on first request and cached; the Register
		/// attribute on the NextManifestUri getter names this method as its handler.
		/// </summary>
		static Delegate GetGetNextManifestUriHandler ()
		{
			if (cb_getNextManifestUri == null)
				cb_getNextManifestUri = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNextManifestUri);
			return cb_getNextManifestUri;
		}

		/// <summary>
		/// Java calls this when getNextManifestUri is invoked on a managed subclass. It finds the
		/// managed peer without taking ownership of native__this, reads the virtual NextManifestUri
		/// so any override runs, and returns a new Java string local reference.
		/// </summary>
		static IntPtr n_GetNextManifestUri (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Dash.Mpd.MediaPresentationDescription __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.MediaPresentationDescription> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.NextManifestUri);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.dash.mpd']/class[@name='MediaPresentationDescription']/method[@name='getNextManifestUri' and count(parameter)=0]"
		public virtual unsafe string NextManifestUri {
			[Register ("getNextManifestUri", "()Ljava/lang/String;", "GetGetNextManifestUriHandler")]
			get {
				// The method ID is cached once and used for the virtual call below.
				if (id_getNextManifestUri == IntPtr.Zero)
					id_getNextManifestUri = JNIEnv.GetMethodID (class_ref, "getNextManifestUri", "()Ljava/lang/String;");
				try {
					// For an exact MediaPresentationDescription the Java method is called
					// virtually. For a managed subclass it is called nonvirtually on
					// ThresholdClass, so the Java implementation runs instead of going back
					// through the registered callback into the override.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getNextManifestUri), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNextManifestUri", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
