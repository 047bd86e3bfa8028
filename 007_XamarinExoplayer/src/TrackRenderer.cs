/*
 * Lets a managed subclass act as a Java TrackRenderer: the constructor creates the matching Java
 * object, and Java calls on that object come back through the n_ methods to the subclass's
 * overrides. Each Java method has a Register attribute naming a handler getter, which builds,
 * caches and returns a delegate to its n_ trampoline. The trampoline finds the managed object for
 * the Java this and calls the abstract or virtual member. Virtual members that have a Java body go
 * the other way and call into Java, using ThresholdType to choose between virtual and non-virtual
 * dispatch. Class and method IDs are resolved lazily and kept in static fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/TrackRenderer", DoNotGenerateAcw=true)]
	public abstract partial class TrackRenderer : global::Java.Lang.Object, global::Xamarin.Exoplayer.IExoPlayerExoPlayerComponent {

		/// <summary>
		/// These long sentinels and the int state codes below mirror the Java constants named in
		/// their Register attributes. Because they are C# const, their values are copied into
		/// calling assemblies at compile time.
		/// </summary>
		[Register ("END_OF_TRACK_US")]
		public const long EndOfTrackUs = (long) -3;

		[Register ("MATCH_LONGEST_US")]
		public const long MatchLongestUs = (long) -2;

		[Register ("STATE_ENABLED")]
		protected const int StateEnabled = (int) 2;

		[Register ("STATE_IGNORE")]
		protected const int StateIgnore = (int) -1;

		[Register ("STATE_PREPARED")]
		protected const int StatePrepared = (int) 1;

		[Register ("STATE_RELEASED")]
		protected const int StateReleased = (int) -2;

		[Register ("STATE_STARTED")]
		protected const int StateStarted = (int) 3;

		[Register ("STATE_UNPREPARED")]
		protected const int StateUnprepared = (int) 0;

		[Register ("UNKNOWN_TIME_US")]
		public const long UnknownTimeUs = (long) -1;

		/// <summary>
		/// class_ref finds the Java class on first use and keeps its handle in java_class_handle,
		/// so later reads return the cached handle. Every method ID lookup in this class goes
		/// through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/TrackRenderer", ref java_class_handle);
			}
		}

		/// <summary>
		/// Both overrides name TrackRenderer itself, so the dispatch checks below compare the
		/// runtime type with this class and use this Java class for non-virtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TrackRenderer); }
		}

		/// <summary>
		/// Subclass constructors taking (IntPtr, JniHandleOwnership) chain here when a managed
		/// wrapper is built around a Java object that already exists. It attaches that handle
		/// instead of creating a new Java object.
		/// </summary>
		protected TrackRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/constructor[@name='TrackRenderer' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public TrackRenderer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means this instance is already bound to a Java object, so no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the subclass's own Java
				// type with the no-argument signature, so Java calls to the abstract methods reach
				// the managed overrides. StartCreateInstance returns a local reference that
				// SetHandle takes over, and FinishCreateInstance then runs the Java constructor on
				// it.
				if (GetType () != typeof (TrackRenderer)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='doPrepare' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("doPrepare", "(J)I", "GetDoPrepare_JHandler")]
		protected abstract int DoPrepare (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='doSomeWork' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("doSomeWork", "(JJ)V", "GetDoSomeWork_JJHandler")]
		protected abstract void DoSomeWork (long p0, long p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='getBufferedPositionUs' and count(parameter)=0]"
		protected abstract long BufferedPositionUs {
			// Java reaches this getter through n_GetBufferedPositionUs. Because it is abstract,
			// each concrete subclass supplies the value, and there is no Java fallback.
			[Register ("getBufferedPositionUs", "()J", "GetGetBufferedPositionUsHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='getDurationUs' and count(parameter)=0]"
		protected abstract long DurationUs {
			// Reached from Java through n_GetDurationUs in the same way as BufferedPositionUs.
			[Register ("getDurationUs", "()J", "GetGetDurationUsHandler")]
			get;
		}

		/// <summary>
		/// Each cb_ field holds one delegate, created on the first handler request and reused
		/// afterwards. The wrapped n_ method is static, so a single delegate serves every instance.
		/// </summary>
		static Delegate cb_getBufferedPositionUs;
#pragma warning disable 0169
		static Delegate GetGetBufferedPositionUsHandler ()
		{
			if (cb_getBufferedPositionUs == null)
				cb_getBufferedPositionUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetBufferedPositionUs);
			return cb_getBufferedPositionUs;
		}

		/// <summary>
		/// Runs when Java calls getBufferedPositionUs on the object. GetObject finds the managed
		/// object for native__this without taking ownership of the reference, which belongs to the
		/// Java caller, and the long goes back to Java unchanged as a jlong.
		/// </summary>
		static long n_GetBufferedPositionUs (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BufferedPositionUs;
		}
#pragma warning restore 0169

		static Delegate cb_getDurationUs;
#pragma warning disable 0169
		static Delegate GetGetDurationUsHandler ()
		{
			if (cb_getDurationUs == null)
				cb_getDurationUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDurationUs);
			return cb_getDurationUs;
		}

		static long n_GetDurationUs (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DurationUs;
		}
#pragma warning restore 0169

		static Delegate cb_isEnded;
		static Delegate cb_isReady;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='isEnded' and count(parameter)=0]"
		protected abstract bool IsEnded {
			[Register ("isEnded", "()Z", "GetIsEndedHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='isReady' and count(parameter)=0]"
		protected abstract bool IsReady {
			[Register ("isReady", "()Z", "GetIsReadyHandler")]
			get;
		}

#pragma warning disable 0169
		static Delegate GetIsEndedHandler ()
		{
			if (cb_isEnded == null)
				cb_isEnded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnded);
			return cb_isEnded;
		}

		/// <summary>
		/// The isEnded and isReady trampolines follow the same pattern, returning the managed bool
		/// to Java as its boolean result.
		/// </summary>
		static bool n_IsEnded (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEnded;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetIsReadyHandler ()
		{
			if (cb_isReady == null)
				cb_isReady = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsReady);
			return cb_isReady;
		}

		static bool n_IsReady (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsReady;
		}
#pragma warning restore 0169

		static Delegate cb_getMediaClock;
#pragma warning disable 0169
		static Delegate GetGetMediaClockHandler ()
		{
			if (cb_getMediaClock == null)
				cb_getMediaClock = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMediaClock);
			return cb_getMediaClock;
		}

		static IntPtr n_GetMediaClock (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a new local reference to the clock's Java object rather
			// than the wrapper's own handle. Java receives a reference it owns, and the managed
			// wrapper keeps its own.
			return JNIEnv.ToLocalJniHandle (__this.MediaClock);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs stay zero until first use. The call sites test for zero and look each one up
		/// once against class_ref.
		/// </summary>
		static IntPtr id_getMediaClock;
		static IntPtr id_getState;
		static Delegate cb_doPrepare_J;
		static Delegate cb_doSomeWork_JJ;
		static Delegate cb_handleMessage_ILjava_lang_Object_;
		static IntPtr id_handleMessage_ILjava_lang_Object_;
		static Delegate cb_maybeThrowError;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='getState' and count(parameter)=0]"
		protected int State {
			// getState is reached with an ordinary virtual JNI call and has no managed override
			// point, so the result is whatever the Java object's getState returns.
			[Register ("getState", "()I", "GetGetStateHandler")]
			get {
				if (id_getState == IntPtr.Zero)
					id_getState = JNIEnv.GetMethodID (class_ref, "getState", "()I");
				try {
					return JNIEnv.CallIntMethod  (Handle, id_getState);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='onDisabled' and count(parameter)=0]"
		[Register ("onDisabled", "()V", "GetOnDisabledHandler")]
		protected virtual void OnDisabled ()
		{
			if (id_onDisabled == IntPtr.Zero)
				id_onDisabled = JNIEnv.GetMethodID (class_ref, "onDisabled", "()V");
			try {
				// When the runtime type is exactly TrackRenderer, a virtual call is made. For a
				// managed subclass the call is non-virtual against ThresholdClass, so
				// base.OnDisabled() in an override runs the Java onDisabled body instead of going
				// back through Java dispatch into the same override without end. The method ID for
				// that branch is looked up on each call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onDisabled);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDisabled", "()V"));
			} finally {
			}
		}

		static Delegate cb_onDisabled;
#pragma warning disable 0169
		static Delegate GetOnDisabledHandler ()
		{
			if (cb_onDisabled == null)
				cb_onDisabled = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDisabled);
			return cb_onDisabled;
		}

		/// <summary>
		/// Java's onDisabled on a subclass's object lands here and runs the managed OnDisabled,
		/// including any override. An override that calls base goes back to Java through the
		/// non-virtual branch above.
		/// </summary>
		static void n_OnDisabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDisabled ();
		}
#pragma warning restore 0169

		static IntPtr id_onDisabled;

		static Delegate cb_onEnabled_JZ;
#pragma warning disable 0169
		static Delegate GetOnEnabled_JZHandler ()
		{
			if (cb_onEnabled_JZ == null)
				cb_onEnabled_JZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, bool>) n_OnEnabled_JZ);
			return cb_onEnabled_JZ;
		}

		/// <summary>
		/// The Java long and boolean arrive already converted and are passed on in the order of the
		/// (JZ)V signature.
		/// </summary>
		static void n_OnEnabled_JZ (IntPtr jnienv, IntPtr native__this, long p0, bool p1)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnEnabled (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_onEnabled_JZ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='onReleased' and count(parameter)=0]"
		[Register ("onReleased", "()V", "GetOnReleasedHandler")]
		protected virtual void OnReleased ()
		{
			if (id_onReleased == IntPtr.Zero)
				id_onReleased = JNIEnv.GetMethodID (class_ref, "onReleased", "()V");
			try {
				// This is the same split as in OnDisabled: the non-virtual branch lets an
				// override's base call reach the Java onReleased without recursing.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onReleased);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onReleased", "()V"));
			} finally {
			}
		}

		static Delegate cb_onReleased;
#pragma warning disable 0169
		static Delegate GetOnReleasedHandler ()
		{
			if (cb_onReleased == null)
				cb_onReleased = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnReleased);
			return cb_onReleased;
		}

		static void n_OnReleased (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnReleased ();
		}
#pragma warning restore 0169

		static IntPtr id_onReleased;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='onStarted' and count(parameter)=0]"
		[Register ("onStarted", "()V", "GetOnStartedHandler")]
		protected virtual void OnStarted ()
		{
			if (id_onStarted == IntPtr.Zero)
				id_onStarted = JNIEnv.GetMethodID (class_ref, "onStarted", "()V");
			try {
				// This uses the same dispatch rule, so base.OnStarted() from an override runs the
				// Java onStarted body.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onStarted);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStarted", "()V"));
			} finally {
			}
		}

		static Delegate cb_onStarted;
#pragma warning disable 0169
		static Delegate GetOnStartedHandler ()
		{
			if (cb_onStarted == null)
				cb_onStarted = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStarted);
			return cb_onStarted;
		}

		static void n_OnStarted (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnStarted ();
		}
#pragma warning restore 0169

		static IntPtr id_onStarted;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='onStopped' and count(parameter)=0]"
		[Register ("onStopped", "()V", "GetOnStoppedHandler")]
		protected virtual void OnStopped ()
		{
			if (id_onStopped == IntPtr.Zero)
				id_onStopped = JNIEnv.GetMethodID (class_ref, "onStopped", "()V");
			try {
				// This uses the same dispatch rule, so base.OnStopped() from an override runs the
				// Java onStopped body.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onStopped);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStopped", "()V"));
			} finally {
			}
		}

		static Delegate cb_onStopped;
#pragma warning disable 0169
		static Delegate GetOnStoppedHandler ()
		{
			if (cb_onStopped == null)
				cb_onStopped = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStopped);
			return cb_onStopped;
		}

		static void n_OnStopped (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnStopped ();
		}
#pragma warning restore 0169

		static IntPtr id_onStopped;
		static Delegate cb_seekTo_J;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='maybeThrowError' and count(parameter)=0]"
		[Register ("maybeThrowError", "()V", "GetMaybeThrowErrorHandler")]
		protected abstract void MaybeThrowError ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='seekTo' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("seekTo", "(J)V", "GetSeekTo_JHandler")]
		protected abstract void SeekTo (long p0);

#pragma warning disable 0169
		/// <summary>
		/// The int returned by the subclass's DoPrepare goes back to Java unchanged as the result
		/// of doPrepare.
		/// </summary>
		static Delegate GetDoPrepare_JHandler ()
		{
			if (cb_doPrepare_J == null)
				cb_doPrepare_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int>) n_DoPrepare_J);
			return cb_doPrepare_J;
		}

		static int n_DoPrepare_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DoPrepare (p0);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetDoSomeWork_JJHandler ()
		{
			if (cb_doSomeWork_JJ == null)
				cb_doSomeWork_JJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, long>) n_DoSomeWork_JJ);
			return cb_doSomeWork_JJ;
		}

		/// <summary>
		/// Both long arguments from doSomeWork are passed to DoSomeWork in their Java order.
		/// </summary>
		static void n_DoSomeWork_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DoSomeWork (p0, p1);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetHandleMessage_ILjava_lang_Object_Handler ()
		{
			if (cb_handleMessage_ILjava_lang_Object_ == null)
				cb_handleMessage_ILjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_HandleMessage_ILjava_lang_Object_);
			return cb_handleMessage_ILjava_lang_Object_;
		}

		static void n_HandleMessage_ILjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Object argument is wrapped with DoNotTransfer because its reference belongs to
			// the Java caller. GetObject returns the registered managed object for that Java
			// object when there is one, otherwise a new wrapper, and a null Java argument becomes
			// null.
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			// HandleMessage is called virtually, so a subclass override runs. If the override
			// calls base, the Java handleMessage body runs through the non-virtual branch.
			__this.HandleMessage (p0, p1);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetMaybeThrowErrorHandler ()
		{
			if (cb_maybeThrowError == null)
				cb_maybeThrowError = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_MaybeThrowError);
			return cb_maybeThrowError;
		}

		static void n_MaybeThrowError (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's maybeThrowError is sent to the abstract MaybeThrowError, which each concrete
			// subclass provides.
			__this.MaybeThrowError ();
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSeekTo_JHandler ()
		{
			if (cb_seekTo_J == null)
				cb_seekTo_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SeekTo_J);
			return cb_seekTo_J;
		}

		static void n_SeekTo_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Xamarin.Exoplayer.TrackRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.TrackRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's seekTo is sent to the abstract SeekTo with its long argument unchanged.
			__this.SeekTo (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='TrackRenderer']/method[@name='getMediaClock' and count(parameter)=0]"
		protected virtual Xamarin.Exoplayer.IMediaClock MediaClock {
			[Register ("getMediaClock", "()Lcom/google/android/exoplayer/MediaClock;", "GetGetMediaClockHandler")]
			get {
				if (id_getMediaClock == IntPtr.Zero)
					id_getMediaClock = JNIEnv.GetMethodID (class_ref, "getMediaClock", "()Lcom/google/android/exoplayer/MediaClock;");
				try {

					// The local reference returned by the call is passed to GetObject with
					// TransferLocalRef, which takes it over and releases it. The result is the
					// registered managed object if the clock has one, otherwise a wrapper typed as
					// IMediaClock.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.IMediaClock> (JNIEnv.CallObjectMethod  (Handle, id_getMediaClock), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Xamarin.Exoplayer.IMediaClock> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMediaClock", "()Lcom/google/android/exoplayer/MediaClock;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		[Register ("handleMessage", "(ILjava/lang/Object;)V", "GetHandleMessage_ILjava_lang_Object_Handler")]
		public virtual unsafe void HandleMessage (int p0, global::Java.Lang.Object p1)
		{
			if (id_handleMessage_ILjava_lang_Object_ == IntPtr.Zero)
				id_handleMessage_ILjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "handleMessage", "(ILjava/lang/Object;)V");
			// JValue(p1) passes the Java handle of p1. For any managed subclass the non-virtual
			// branch is taken, so base.HandleMessage in an override runs the Java handleMessage
			// without calling the override again.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_handleMessage_ILjava_lang_Object_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleMessage", "(ILjava/lang/Object;)V"), new JValue (p0), new JValue (p1));
		}

		[Register ("onEnabled", "(JZ)V", "GetOnEnabled_JZHandler")]
		protected virtual unsafe void OnEnabled (long p0, bool p1)
		{
			if (id_onEnabled_JZ == IntPtr.Zero)
				id_onEnabled_JZ = JNIEnv.GetMethodID (class_ref, "onEnabled", "(JZ)V");
			// The arguments are wrapped as a jlong and a jboolean to match (JZ)V. The JValue types
			// and the signature string must change together, or the lookup fails or Java reads the
			// arguments wrongly.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onEnabled_JZ, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onEnabled", "(JZ)V"), new JValue (p0), new JValue (p1));
		}
	}
}
