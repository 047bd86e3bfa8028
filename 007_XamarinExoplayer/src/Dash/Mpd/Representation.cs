/*
 * Exposes a Java DASH representation class and its two nested Java classes to C# through JNI. Each
 * field property or method looks up its Java field or method ID on first use, keeps it in a static
 * field, and then reads, writes or calls through the object's Handle. Calls also run the other
 * way: each Get…Handler builds and keeps a delegate around an n_… static method, and the Register
 * attributes name these handlers so the runtime can send Java calls to the managed member.
 * MultiSegmentRepresentation adds lookups between segment numbers, times, durations and segment
 * URIs. SingleSegmentRepresentation adds content length and URI fields.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;
using Xamarin.Exoplayer.Dash;
using Xamarin.Exoplayer.Chunk;

namespace Xamarin.Exoplayer.Dash.Mpd
{
	[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/mpd/Representation", DoNotGenerateAcw = true)]
	public abstract partial class Representation : global::Java.Lang.Object, global::Xamarin.Exoplayer.Chunk.IFormatWrapper
	{
		/// <summary>
		/// JNI field IDs start as IntPtr.Zero and are filled on first access by whichever accessor
		/// runs first, so the getter and setter of a property share one lookup.
		/// </summary>
		static IntPtr contentId_jfieldId;
		static IntPtr periodDurationMs_jfieldId;
		static IntPtr periodStartMs_jfieldId;
		static IntPtr presentationTimeOffsetUs_jfieldId;
		static IntPtr revisionId_jfieldId;

		/// <summary>
		/// FindClass in class_ref stores the resolved Java class here by ref, so later class_ref
		/// reads reuse it instead of searching by name again.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Delegates stay in static fields once built, so the Java side keeps a live callback for
		/// as long as the type is loaded. The id_ fields beside them hold method IDs for the
		/// outbound calls.
		/// </summary>
		static Delegate cb_getCacheKey;
		static IntPtr id_getCacheKey;
		static Delegate cb_getFormat;
		static IntPtr id_getFormat;
		static Delegate cb_getIndex;
		static Delegate cb_getIndexUri;
		static Delegate cb_getInitializationUri;
		static IntPtr id_getInitializationUri;

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the base class whether this
		/// wrapper takes over the given reference or must make its own.
		/// </summary>
		protected Representation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Reads and writes the Java contentId field directly, so every get returns a new managed
		/// string converted from the field's current value.
		/// </summary>
		[Register ("contentId")]
		public string ContentId {
			get {
				if (contentId_jfieldId == IntPtr.Zero)
					contentId_jfieldId = JNIEnv.GetFieldID (class_ref, "contentId", "Ljava/lang/String;");
				// GetObjectField hands back a local reference, which the next line has to release.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, contentId_jfieldId);
				// TransferLocalRef lets GetString free the local reference once the Java string
				// has been copied into a managed string.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (contentId_jfieldId == IntPtr.Zero)
					contentId_jfieldId = JNIEnv.GetFieldID (class_ref, "contentId", "Ljava/lang/String;");
				// NewString creates a Java string as a local reference that this method owns.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, contentId_jfieldId, native_value);
				} finally {
					// Deleting the local reference in finally releases it even if SetField throws.
					// The Java field keeps the string alive on its own once it is stored.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// "J" is the JNI signature for a Java long, so this and the other long properties map one
		/// to one onto 64-bit C# longs with no conversion.
		/// </summary>
		[Register ("periodDurationMs")]
		public long PeriodDurationMs {
			get {
				if (periodDurationMs_jfieldId == IntPtr.Zero)
					periodDurationMs_jfieldId = JNIEnv.GetFieldID (class_ref, "periodDurationMs", "J");
				return JNIEnv.GetLongField (Handle, periodDurationMs_jfieldId);
			}
			set {
				if (periodDurationMs_jfieldId == IntPtr.Zero)
					periodDurationMs_jfieldId = JNIEnv.GetFieldID (class_ref, "periodDurationMs", "J");
				JNIEnv.SetField (Handle, periodDurationMs_jfieldId, value);
			}
		}

		/// <summary>
		/// Same lazy field-ID pattern as PeriodDurationMs. Writes take effect on the Java object at
		/// once because no managed copy exists.
		/// </summary>
		[Register ("periodStartMs")]
		public long PeriodStartMs {
			get {
				if (periodStartMs_jfieldId == IntPtr.Zero)
					periodStartMs_jfieldId = JNIEnv.GetFieldID (class_ref, "periodStartMs", "J");
				return JNIEnv.GetLongField (Handle, periodStartMs_jfieldId);
			}
			set {
				if (periodStartMs_jfieldId == IntPtr.Zero)
					periodStartMs_jfieldId = JNIEnv.GetFieldID (class_ref, "periodStartMs", "J");
				JNIEnv.SetField (Handle, periodStartMs_jfieldId, value);
			}
		}

		/// <summary>
		/// Name and type suggest microseconds, unlike the two millisecond period fields above, so
		/// mixing them needs a factor of 1000.
		/// </summary>
		[Register ("presentationTimeOffsetUs")]
		public long PresentationTimeOffsetUs {
			get {
				if (presentationTimeOffsetUs_jfieldId == IntPtr.Zero)
					presentationTimeOffsetUs_jfieldId = JNIEnv.GetFieldID (class_ref, "presentationTimeOffsetUs", "J");
				return JNIEnv.GetLongField (Handle, presentationTimeOffsetUs_jfieldId);
			}
			set {
				if (presentationTimeOffsetUs_jfieldId == IntPtr.Zero)
					presentationTimeOffsetUs_jfieldId = JNIEnv.GetFieldID (class_ref, "presentationTimeOffsetUs", "J");
				JNIEnv.SetField (Handle, presentationTimeOffsetUs_jfieldId, value);
			}
		}

		/// <summary>
		/// Plain long field accessor. The get and set both go through revisionId_jfieldId.
		/// </summary>
		[Register ("revisionId")]
		public long RevisionId {
			get {
				if (revisionId_jfieldId == IntPtr.Zero)
					revisionId_jfieldId = JNIEnv.GetFieldID (class_ref, "revisionId", "J");
				return JNIEnv.GetLongField (Handle, revisionId_jfieldId);
			}
			set {
				if (revisionId_jfieldId == IntPtr.Zero)
					revisionId_jfieldId = JNIEnv.GetFieldID (class_ref, "revisionId", "J");
				JNIEnv.SetField (Handle, revisionId_jfieldId, value);
			}
		}

		/// <summary>
		/// Every member of this class resolves IDs against this class; the nested classes hide it
		/// with their own class_ref.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/dash/mpd/Representation", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base Java.Lang.Object uses ThresholdClass and ThresholdType to decide whether a call
		/// goes to the Java object virtually or nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Member bodies compare GetType() against this type; only an instance whose runtime type
		/// is exactly Representation takes the virtual branch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Representation); }
		}

		/// <summary>
		/// Abstract on the C# side, so each concrete subclass supplies the getter; the handler
		/// named in Register lets Java reach that override.
		/// </summary>
		public abstract global::Xamarin.Exoplayer.Dash.IDashSegmentIndex Index {
			[Register ("getIndex", "()Lcom/google/android/exoplayer/dash/DashSegmentIndex;", "GetGetIndexHandler")]
			get;
		}

		/// <summary>
		/// Also abstract. MultiSegmentRepresentation and SingleSegmentRepresentation each override
		/// it with a call to their own Java getIndexUri.
		/// </summary>
		public abstract global::Xamarin.Exoplayer.Dash.Mpd.RangedUri IndexUri {
			[Register ("getIndexUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;", "GetGetIndexUriHandler")]
			get;
		}

		/// <summary>
		/// Builds the delegate only on the first request and returns the cached one after that.
		/// </summary>
		static Delegate GetGetCacheKeyHandler ()
		{
			if (cb_getCacheKey == null)
				cb_getCacheKey = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetCacheKey));
			return cb_getCacheKey;
		}

		/// <summary>
		/// Entry point from Java. DoNotTransfer is used because the this reference belongs to the
		/// calling JNI frame and must not be freed here.
		/// </summary>
		static IntPtr n_GetCacheKey (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Dash.Mpd.Representation __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.Representation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed result to a new Java string local reference, which JNI treats
			// as the return value.
			return JNIEnv.NewString (__this.CacheKey);
		}

		/// <summary>
		/// Gets the cache key by calling Java getCacheKey on this object and converting the
		/// returned string.
		/// </summary>
		public virtual string CacheKey {
			[Register ("getCacheKey", "()Ljava/lang/String;", "GetGetCacheKeyHandler")]
			get {
				if (id_getCacheKey == IntPtr.Zero)
					id_getCacheKey = JNIEnv.GetMethodID (class_ref, "getCacheKey", "()Ljava/lang/String;");
				// For the exact bound type a normal virtual call is enough. For a managed subclass
				// the nonvirtual call runs the Java class's own getCacheKey, so an override that
				// calls base does not dispatch back into itself and recurse.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCacheKey), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCacheKey", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetFormatHandler ()
		{
			if (cb_getFormat == null)
				cb_getFormat = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetFormat));
			return cb_getFormat;
		}

		/// <summary>
		/// Same inbound pattern as n_GetCacheKey, but returns a Java object reference instead of a
		/// new string.
		/// </summary>
		static IntPtr n_GetFormat (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Dash.Mpd.Representation __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.Representation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a fresh local reference to the Java peer of the Format.
			return JNIEnv.ToLocalJniHandle (__this.Format);
		}

		/// <summary>
		/// Gets the format by calling Java getFormat on this object and wrapping the returned
		/// object.
		/// </summary>
		public virtual global::Xamarin.Exoplayer.Chunk.Format Format {
			[Register ("getFormat", "()Lcom/google/android/exoplayer/chunk/Format;", "GetGetFormatHandler")]
			get {
				if (id_getFormat == IntPtr.Zero)
					id_getFormat = JNIEnv.GetMethodID (class_ref, "getFormat", "()Lcom/google/android/exoplayer/chunk/Format;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Format> (JNIEnv.CallObjectMethod (Handle, id_getFormat), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.Format> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFormat", "()Lcom/google/android/exoplayer/chunk/Format;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetIndexHandler ()
		{
			if (cb_getIndex == null)
				cb_getIndex = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetIndex));
			return cb_getIndex;
		}

		/// <summary>
		/// Dispatches to whichever C# override of the abstract Index the runtime type supplies.
		/// </summary>
		static IntPtr n_GetIndex (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Dash.Mpd.Representation __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.Representation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Index);
		}

		static Delegate GetGetIndexUriHandler ()
		{
			if (cb_getIndexUri == null)
				cb_getIndexUri = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetIndexUri));
			return cb_getIndexUri;
		}

		/// <summary>
		/// Returns the managed IndexUri override's result to Java as a local reference.
		/// </summary>
		static IntPtr n_GetIndexUri (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Dash.Mpd.Representation __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.Representation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.IndexUri);
		}

		static Delegate GetGetInitializationUriHandler ()
		{
			if (cb_getInitializationUri == null)
				cb_getInitializationUri = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetInitializationUri));
			return cb_getInitializationUri;
		}

		/// <summary>
		/// Returns the InitializationUri result to Java; for a C# type that does not override the
		/// property, the call lands back in Java through the nonvirtual branch below.
		/// </summary>
		static IntPtr n_GetInitializationUri (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Dash.Mpd.Representation __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.Representation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.InitializationUri);
		}

		/// <summary>
		/// Gets the initialization RangedUri by calling Java getInitializationUri on this object.
		/// </summary>
		public virtual global::Xamarin.Exoplayer.Dash.Mpd.RangedUri InitializationUri {
			[Register ("getInitializationUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;", "GetGetInitializationUriHandler")]
			get {
				if (id_getInitializationUri == IntPtr.Zero)
					id_getInitializationUri = JNIEnv.GetMethodID (class_ref, "getInitializationUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.RangedUri> (JNIEnv.CallObjectMethod (Handle, id_getInitializationUri), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.RangedUri> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInitializationUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("com/google/android/exoplayer/dash/mpd/Representation$MultiSegmentRepresentation", DoNotGenerateAcw = true)]
		public partial class MultiSegmentRepresentation : Representation, IDashSegmentIndex
		{
			/// <summary>
			/// Hides the outer java_class_handle, so this nested type caches its own Java class
			/// rather than the outer one.
			/// </summary>
			internal static new IntPtr java_class_handle;

			/// <summary>
			/// Each Java method this class exposes has its own delegate cache; the id_ fields for
			/// the four methods that take an argument sit beside those methods further down.
			/// </summary>
			static Delegate cb_getFirstSegmentNum;
			static IntPtr id_getFirstSegmentNum;
			static Delegate cb_getIndex;
			static IntPtr id_getIndex;
			static Delegate cb_getIndexUri;
			static IntPtr id_getIndexUri;
			static Delegate cb_isExplicit;
			static IntPtr id_isExplicit;
			static Delegate cb_getLastSegmentNum;
			static IntPtr id_getLastSegmentNum;
			static Delegate cb_getDurationUs_I;
			static Delegate cb_getSegmentNum_J;
			static Delegate cb_getSegmentUrl_I;
			static Delegate cb_getTimeUs_I;

			/// <summary>
			/// Same ownership rules as the outer constructor. The reference is passed up unchanged.
			/// </summary>
			protected MultiSegmentRepresentation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Resolves the Java nested class by its binary name with '$'. Member IDs looked up
			/// here come from this class, not the outer one.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/android/exoplayer/dash/mpd/Representation$MultiSegmentRepresentation", ref java_class_handle);
				}
			}

			/// <summary>
			/// Overriding ThresholdClass and ThresholdType makes the GetType() test in each member
			/// compare against MultiSegmentRepresentation, so only managed subclasses of it take
			/// the nonvirtual branch.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MultiSegmentRepresentation); }
			}

			static Delegate GetGetFirstSegmentNumHandler ()
			{
				if (cb_getFirstSegmentNum == null)
					cb_getFirstSegmentNum = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetFirstSegmentNum));
				return cb_getFirstSegmentNum;
			}

			/// <summary>
			/// Java int maps directly to C# int, so the result needs no handle conversion.
			/// </summary>
			static int n_GetFirstSegmentNum (IntPtr jnienv, IntPtr native__this)
			{
				MultiSegmentRepresentation __this = global::Java.Lang.Object.GetObject<MultiSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.FirstSegmentNum;
			}

			/// <summary>
			/// Gets the first segment number by calling Java getFirstSegmentNum on this object.
			/// </summary>
			public virtual int FirstSegmentNum {
				[Register ("getFirstSegmentNum", "()I", "GetGetFirstSegmentNumHandler")]
				get {
					if (id_getFirstSegmentNum == IntPtr.Zero)
						id_getFirstSegmentNum = JNIEnv.GetMethodID (class_ref, "getFirstSegmentNum", "()I");
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getFirstSegmentNum);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFirstSegmentNum", "()I"));
				}
			}

			static Delegate GetGetIndexHandler ()
			{
				if (cb_getIndex == null)
					cb_getIndex = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetIndex));
				return cb_getIndex;
			}

			static IntPtr n_GetIndex (IntPtr jnienv, IntPtr native__this)
			{
				MultiSegmentRepresentation __this = global::Java.Lang.Object.GetObject<MultiSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Index);
			}

			/// <summary>
			/// Overrides the abstract Index by calling the Java getIndex of this class. The class
			/// also implements IDashSegmentIndex.
			/// </summary>
			public override global::Xamarin.Exoplayer.Dash.IDashSegmentIndex Index {
				[Register ("getIndex", "()Lcom/google/android/exoplayer/dash/DashSegmentIndex;", "GetGetIndexHandler")]
				get {
					if (id_getIndex == IntPtr.Zero)
						id_getIndex = JNIEnv.GetMethodID (class_ref, "getIndex", "()Lcom/google/android/exoplayer/dash/DashSegmentIndex;");
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.IDashSegmentIndex> (JNIEnv.CallObjectMethod (Handle, id_getIndex), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.IDashSegmentIndex> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIndex", "()Lcom/google/android/exoplayer/dash/DashSegmentIndex;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate GetGetIndexUriHandler ()
			{
				if (cb_getIndexUri == null)
					cb_getIndexUri = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetIndexUri));
				return cb_getIndexUri;
			}

			static IntPtr n_GetIndexUri (IntPtr jnienv, IntPtr native__this)
			{
				MultiSegmentRepresentation __this = global::Java.Lang.Object.GetObject<MultiSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.IndexUri);
			}

			/// <summary>
			/// Resolves getIndexUri against this class's class_ref, so the ID differs from any ID
			/// taken from the outer class.
			/// </summary>
			public override global::Xamarin.Exoplayer.Dash.Mpd.RangedUri IndexUri {
				[Register ("getIndexUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;", "GetGetIndexUriHandler")]
				get {
					if (id_getIndexUri == IntPtr.Zero)
						id_getIndexUri = JNIEnv.GetMethodID (class_ref, "getIndexUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;");
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.RangedUri> (JNIEnv.CallObjectMethod (Handle, id_getIndexUri), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.RangedUri> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIndexUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate GetIsExplicitHandler ()
			{
				if (cb_isExplicit == null)
					cb_isExplicit = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_IsExplicit));
				return cb_isExplicit;
			}

			static bool n_IsExplicit (IntPtr jnienv, IntPtr native__this)
			{
				MultiSegmentRepresentation __this = global::Java.Lang.Object.GetObject<MultiSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsExplicit;
			}

			/// <summary>
			/// "Z" is the JNI signature for a Java boolean, read here with CallBooleanMethod.
			/// </summary>
			public virtual bool IsExplicit {
				[Register ("isExplicit", "()Z", "GetIsExplicitHandler")]
				get {
					if (id_isExplicit == IntPtr.Zero)
						id_isExplicit = JNIEnv.GetMethodID (class_ref, "isExplicit", "()Z");
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isExplicit);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isExplicit", "()Z"));
				}
			}

			static Delegate GetGetLastSegmentNumHandler ()
			{
				if (cb_getLastSegmentNum == null)
					cb_getLastSegmentNum = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetLastSegmentNum));
				return cb_getLastSegmentNum;
			}

			static int n_GetLastSegmentNum (IntPtr jnienv, IntPtr native__this)
			{
				MultiSegmentRepresentation __this = global::Java.Lang.Object.GetObject<MultiSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.LastSegmentNum;
			}

			/// <summary>
			/// Gets the last segment number by calling Java getLastSegmentNum on this object. It
			/// pairs with FirstSegmentNum to bound the range of segment numbers.
			/// </summary>
			public virtual int LastSegmentNum {
				[Register ("getLastSegmentNum", "()I", "GetGetLastSegmentNumHandler")]
				get {
					if (id_getLastSegmentNum == IntPtr.Zero)
						id_getLastSegmentNum = JNIEnv.GetMethodID (class_ref, "getLastSegmentNum", "()I");
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getLastSegmentNum);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLastSegmentNum", "()I"));
				}
			}

			static Delegate GetGetDurationUs_IHandler ()
			{
				if (cb_getDurationUs_I == null)
					cb_getDurationUs_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, long> (n_GetDurationUs_I));
				return cb_getDurationUs_I;
			}

			/// <summary>
			/// p0 is the segment number Java passes in, forwarded unchanged to the managed
			/// GetDurationUs.
			/// </summary>
			static long n_GetDurationUs_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MultiSegmentRepresentation __this = global::Java.Lang.Object.GetObject<MultiSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.GetDurationUs (p0);
			}

			static Delegate GetGetSegmentNum_JHandler ()
			{
				if (cb_getSegmentNum_J == null)
					cb_getSegmentNum_J = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, long, int> (n_GetSegmentNum_J));
				return cb_getSegmentNum_J;
			}

			/// <summary>
			/// The reverse lookup from n_GetDurationUs_I: a Java long time goes in and an int
			/// segment number comes out.
			/// </summary>
			static int n_GetSegmentNum_J (IntPtr jnienv, IntPtr native__this, long p0)
			{
				MultiSegmentRepresentation __this = global::Java.Lang.Object.GetObject<MultiSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.GetSegmentNum (p0);
			}

			static Delegate GetGetSegmentUrl_IHandler ()
			{
				if (cb_getSegmentUrl_I == null)
					cb_getSegmentUrl_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_GetSegmentUrl_I));
				return cb_getSegmentUrl_I;
			}

			/// <summary>
			/// Wraps the RangedUri that the managed method returns as a local reference for the
			/// Java caller.
			/// </summary>
			static IntPtr n_GetSegmentUrl_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MultiSegmentRepresentation __this = global::Java.Lang.Object.GetObject<MultiSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.GetSegmentUrl (p0));
			}

			static Delegate GetGetTimeUs_IHandler ()
			{
				if (cb_getTimeUs_I == null)
					cb_getTimeUs_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, long> (n_GetTimeUs_I));
				return cb_getTimeUs_I;
			}

			static long n_GetTimeUs_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				MultiSegmentRepresentation __this = global::Java.Lang.Object.GetObject<MultiSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.GetTimeUs (p0);
			}

			/// <summary>
			/// Holds the Java constants that the segment index exposes, as C# compile-time
			/// constants.
			/// </summary>
			public static class InterfaceConsts {

				/// <summary>
				/// The unchecked cast wraps 4294967295 (0xFFFFFFFF) to -1 in a 32-bit int, so
				/// callers comparing against this constant compare against -1.
				/// </summary>
				[Register ("INDEX_UNBOUNDED")]
				public const int IndexUnbounded = unchecked ((int) 4294967295);
			}

			/// <summary>
			/// The method ID cache sits next to its method and is filled on the first GetTimeUs
			/// call.
			/// </summary>
			static IntPtr id_getTimeUs_I;
			/// <summary>
			/// Signature (I)J: takes a Java int segment number and returns a Java long.
			/// </summary>
			[Register ("getTimeUs", "(I)J", "GetGetTimeUs_IHandler")]
			public virtual unsafe long GetTimeUs (int segmentNum)
			{
				if (id_getTimeUs_I == IntPtr.Zero)
					id_getTimeUs_I = JNIEnv.GetMethodID (class_ref, "getTimeUs", "(I)J");
				// The argument is packed into a JValue so the JNI call receives it as a Java int.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod (Handle, id_getTimeUs_I, new JValue (segmentNum));
				else
					return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeUs", "(I)J"), new JValue (segmentNum));
			}

			/// <summary>
			/// Method ID for getSegmentUrl, cached on first call like the others.
			/// </summary>
			static IntPtr id_getSegmentUrl_I;
			/// <summary>
			/// Returns the segment's RangedUri as a managed wrapper; TransferLocalRef lets the
			/// wrapper take over the returned local reference.
			/// </summary>
			[Register ("getSegmentUrl", "(I)Lcom/google/android/exoplayer/dash/mpd/RangedUri;", "GetGetSegmentUrl_IHandler")]
			public virtual unsafe global::Xamarin.Exoplayer.Dash.Mpd.RangedUri GetSegmentUrl (int segmentNum)
			{
				if (id_getSegmentUrl_I == IntPtr.Zero)
					id_getSegmentUrl_I = JNIEnv.GetMethodID (class_ref, "getSegmentUrl", "(I)Lcom/google/android/exoplayer/dash/mpd/RangedUri;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.RangedUri> (JNIEnv.CallObjectMethod (Handle, id_getSegmentUrl_I, new JValue (segmentNum)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.RangedUri> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSegmentUrl", "(I)Lcom/google/android/exoplayer/dash/mpd/RangedUri;"), new JValue (segmentNum)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Method ID for getSegmentNum, cached on first call.
			/// </summary>
			static IntPtr id_getSegmentNum_J;
			/// <summary>
			/// Signature (J)I: the time goes in as a Java long and the segment number comes back as
			/// an int.
			/// </summary>
			[Register ("getSegmentNum", "(J)I", "GetGetSegmentNum_JHandler")]
			public virtual unsafe int GetSegmentNum (long timeUs)
			{
				if (id_getSegmentNum_J == IntPtr.Zero)
					id_getSegmentNum_J = JNIEnv.GetMethodID (class_ref, "getSegmentNum", "(J)I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getSegmentNum_J, new JValue (timeUs));
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSegmentNum", "(J)I"), new JValue (timeUs));
			}

			/// <summary>
			/// Method ID for getDurationUs, cached on first call.
			/// </summary>
			static IntPtr id_getDurationUs_I;
			/// <summary>
			/// Same shape as GetTimeUs, but calls the Java getDurationUs; both take a segment
			/// number and return a long.
			/// </summary>
			[Register ("getDurationUs", "(I)J", "GetGetDurationUs_IHandler")]
			public virtual unsafe long GetDurationUs (int segmentNum)
			{
				if (id_getDurationUs_I == IntPtr.Zero)
					id_getDurationUs_I = JNIEnv.GetMethodID (class_ref, "getDurationUs", "(I)J");
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod (Handle, id_getDurationUs_I, new JValue (segmentNum));
				else
					return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDurationUs", "(I)J"), new JValue (segmentNum));
			}
		}

		/// <summary>
		/// Variant that adds Java fields for content length and URI. It is not partial and does not
		/// implement IDashSegmentIndex.
		/// </summary>
		[Register ("com/google/android/exoplayer/dash/mpd/Representation$SingleSegmentRepresentation", DoNotGenerateAcw = true)]
		public class SingleSegmentRepresentation : Representation
		{
			/// <summary>
			/// Field IDs are resolved against SingleSegmentRepresentation's own class_ref. The
			/// inherited long and string properties keep using the outer class's IDs.
			/// </summary>
			static IntPtr contentLength_jfieldId;
			static IntPtr uri_jfieldId;

			/// <summary>
			/// Hides the outer handle so this class resolves its own Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;

			static Delegate cb_getIndex;
			static IntPtr id_getIndex;
			static Delegate cb_getIndexUri;
			static IntPtr id_getIndexUri;

			/// <summary>
			/// Same ownership rules as the outer constructor.
			/// </summary>
			protected SingleSegmentRepresentation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// "J" maps the Java long contentLength field to a C# long.
			/// </summary>
			[Register ("contentLength")]
			public long ContentLength {
				get {
					if (contentLength_jfieldId == IntPtr.Zero)
						contentLength_jfieldId = JNIEnv.GetFieldID (class_ref, "contentLength", "J");
					return JNIEnv.GetLongField (Handle, contentLength_jfieldId);
				}
				set {
					if (contentLength_jfieldId == IntPtr.Zero)
						contentLength_jfieldId = JNIEnv.GetFieldID (class_ref, "contentLength", "J");
					JNIEnv.SetField (Handle, contentLength_jfieldId, value);
				}
			}

			/// <summary>
			/// Reads and writes the Java uri field, typed Landroid/net/Uri;.
			/// </summary>
			[Register ("uri")]
			public global::Android.Net.Uri Uri {
				get {
					if (uri_jfieldId == IntPtr.Zero)
						uri_jfieldId = JNIEnv.GetFieldID (class_ref, "uri", "Landroid/net/Uri;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, uri_jfieldId);
					// TransferLocalRef gives the local reference from GetObjectField to the
					// returned wrapper.
					return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (uri_jfieldId == IntPtr.Zero)
						uri_jfieldId = JNIEnv.GetFieldID (class_ref, "uri", "Landroid/net/Uri;");
					// ToLocalJniHandle makes a local reference to the value's Java peer, owned by
					// this setter.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, uri_jfieldId, native_value);
					} finally {
						// Frees the setter's local reference whether or not SetField succeeds; the
						// field holds its own reference to the Uri.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Resolves the Java nested class by its '$' name and caches it in this class's
			/// java_class_handle.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/android/exoplayer/dash/mpd/Representation$SingleSegmentRepresentation", ref java_class_handle);
				}
			}

			/// <summary>
			/// With these overrides, the GetType() test in Index and IndexUri compares against
			/// SingleSegmentRepresentation.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SingleSegmentRepresentation); }
			}

			static Delegate GetGetIndexHandler ()
			{
				if (cb_getIndex == null)
					cb_getIndex = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetIndex));
				return cb_getIndex;
			}

			static IntPtr n_GetIndex (IntPtr jnienv, IntPtr native__this)
			{
				SingleSegmentRepresentation __this = global::Java.Lang.Object.GetObject<SingleSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Index);
			}

			/// <summary>
			/// Overrides the abstract Index with a call to this class's Java getIndex.
			/// </summary>
			public override global::Xamarin.Exoplayer.Dash.IDashSegmentIndex Index {
				[Register ("getIndex", "()Lcom/google/android/exoplayer/dash/DashSegmentIndex;", "GetGetIndexHandler")]
				get {
					if (id_getIndex == IntPtr.Zero)
						id_getIndex = JNIEnv.GetMethodID (class_ref, "getIndex", "()Lcom/google/android/exoplayer/dash/DashSegmentIndex;");
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.IDashSegmentIndex> (JNIEnv.CallObjectMethod (Handle, id_getIndex), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.IDashSegmentIndex> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIndex", "()Lcom/google/android/exoplayer/dash/DashSegmentIndex;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate GetGetIndexUriHandler ()
			{
				if (cb_getIndexUri == null)
					cb_getIndexUri = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetIndexUri));
				return cb_getIndexUri;
			}

			static IntPtr n_GetIndexUri (IntPtr jnienv, IntPtr native__this)
			{
				SingleSegmentRepresentation __this = global::Java.Lang.Object.GetObject<SingleSegmentRepresentation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.IndexUri);
			}

			/// <summary>
			/// Overrides the abstract IndexUri with a call to this class's Java getIndexUri,
			/// following the same virtual or nonvirtual split as the other members.
			/// </summary>
			public override global::Xamarin.Exoplayer.Dash.Mpd.RangedUri IndexUri {
				[Register ("getIndexUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;", "GetGetIndexUriHandler")]
				get {
					if (id_getIndexUri == IntPtr.Zero)
						id_getIndexUri = JNIEnv.GetMethodID (class_ref, "getIndexUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;");
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.RangedUri> (JNIEnv.CallObjectMethod (Handle, id_getIndexUri), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.RangedUri> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIndexUri", "()Lcom/google/android/exoplayer/dash/mpd/RangedUri;")), JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
