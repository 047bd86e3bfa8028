/*
 * Lets managed code call a Java object that implements the DASH segment index interface, and lets
 * Java call into a managed implementation of it. The constructor first checks the handle against a
 * class reference looked up when the type is initialized. It then keeps a global reference to the
 * instance's runtime class, and every method-ID lookup uses that reference. Each managed member
 * looks up its Java method ID on first use, caches it on the instance and calls through JNI. The
 * static n_ functions work the other way, wrapping Java's `this` and forwarding to the managed
 * interface.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Dash {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.dash']/interface[@name='DashSegmentIndex']"
	[Register ("com/google/android/exoplayer/dash/DashSegmentIndex", DoNotGenerateAcw=true)]
	internal partial class IDashSegmentIndexInvoker : Java.Lang.Object, IDashSegmentIndex {

		/// <summary>
		/// Global reference to the instance's concrete Java class. It stays valid until Dispose, so
		/// method IDs resolved against it can be cached for the wrapper's lifetime.
		/// </summary>
		IntPtr class_ref;

		public IDashSegmentIndexInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// A local reference from GetObjectClass only lives for the current JNI frame. It is
			// promoted to a global reference so it outlives the constructor, and the local one is
			// deleted so it does not take up a slot in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public static new IDashSegmentIndex GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IDashSegmentIndex> (handle, transfer);
		}

		/// <summary>
		/// This runs as the base constructor's argument, so a handle of the wrong Java type throws
		/// InvalidCastException before the wrapper takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.dash.DashSegmentIndex"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after the delete means a second Dispose call skips the delete
			// instead of freeing the same global reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Gives the base class the instance's concrete class rather than the interface class, so
		/// lookups there resolve against the real implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IDashSegmentIndexInvoker); }
		}

		static Delegate cb_getFirstSegmentNum;
		/// <summary>
		/// The marshalling delegate is built on first request and cached in a static field, so
		/// every later registration reuses the same delegate.
		/// </summary>
		static Delegate GetGetFirstSegmentNumHandler ()
		{
			if (cb_getFirstSegmentNum == null)
				cb_getFirstSegmentNum = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFirstSegmentNum);
			return cb_getFirstSegmentNum;
		}

		static int n_GetFirstSegmentNum (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the Java caller owns native__this, and the wrapper
			// must not delete that reference.
			Xamarin.Exoplayer.Dash.IDashSegmentIndex __this = Java.Lang.Object.GetObject<Xamarin.Exoplayer.Dash.IDashSegmentIndex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FirstSegmentNum;
		}

		IntPtr id_getFirstSegmentNum;
		public int FirstSegmentNum {
			get {
				// A zero ID means it has not been resolved yet. The signature "()I" must match the
				// Java getter exactly, or GetMethodID fails.
				if (id_getFirstSegmentNum == IntPtr.Zero)
					id_getFirstSegmentNum = JNIEnv.GetMethodID (class_ref, "getFirstSegmentNum", "()I");
				return JNIEnv.CallIntMethod (((Java.Lang.Object) this).Handle, id_getFirstSegmentNum);
			}
		}

		static Delegate cb_isExplicit;
		static Delegate GetIsExplicitHandler ()
		{
			if (cb_isExplicit == null)
				cb_isExplicit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsExplicit);
			return cb_isExplicit;
		}

		static bool n_IsExplicit (IntPtr jnienv, IntPtr native__this)
		{
			Xamarin.Exoplayer.Dash.IDashSegmentIndex __this = Java.Lang.Object.GetObject<Xamarin.Exoplayer.Dash.IDashSegmentIndex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsExplicit;
		}

		IntPtr id_isExplicit;
		public bool IsExplicit {
			get {
				if (id_isExplicit == IntPtr.Zero)
					id_isExplicit = JNIEnv.GetMethodID (class_ref, "isExplicit", "()Z");
				return JNIEnv.CallBooleanMethod (((Java.Lang.Object) this).Handle, id_isExplicit);
			}
		}

		static Delegate cb_getLastSegmentNum;
		static Delegate GetGetLastSegmentNumHandler ()
		{
			if (cb_getLastSegmentNum == null)
				cb_getLastSegmentNum = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLastSegmentNum);
			return cb_getLastSegmentNum;
		}

		static int n_GetLastSegmentNum (IntPtr jnienv, IntPtr native__this)
		{
			Xamarin.Exoplayer.Dash.IDashSegmentIndex __this = Java.Lang.Object.GetObject<Xamarin.Exoplayer.Dash.IDashSegmentIndex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LastSegmentNum;
		}

		IntPtr id_getLastSegmentNum;
		public int LastSegmentNum {
			get {
				if (id_getLastSegmentNum == IntPtr.Zero)
					id_getLastSegmentNum = JNIEnv.GetMethodID (class_ref, "getLastSegmentNum", "()I");
				return JNIEnv.CallIntMethod (((Java.Lang.Object) this).Handle, id_getLastSegmentNum);
			}
		}

		static Delegate cb_getDurationUs_I;
		static Delegate GetGetDurationUs_IHandler ()
		{
			if (cb_getDurationUs_I == null)
				cb_getDurationUs_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long>) n_GetDurationUs_I);
			return cb_getDurationUs_I;
		}

		static long n_GetDurationUs_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Xamarin.Exoplayer.Dash.IDashSegmentIndex __this = Java.Lang.Object.GetObject<Xamarin.Exoplayer.Dash.IDashSegmentIndex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetDurationUs (p0);
		}

		IntPtr id_getDurationUs_I;

		static Delegate cb_getSegmentNum_J;
		static Delegate GetGetSegmentNum_JHandler ()
		{
			if (cb_getSegmentNum_J == null)
				cb_getSegmentNum_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int>) n_GetSegmentNum_J);
			return cb_getSegmentNum_J;
		}

		static int n_GetSegmentNum_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			Xamarin.Exoplayer.Dash.IDashSegmentIndex __this = Java.Lang.Object.GetObject<Xamarin.Exoplayer.Dash.IDashSegmentIndex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetSegmentNum (p0);
		}

		IntPtr id_getSegmentNum_J;

		static Delegate cb_getSegmentUrl_I;
		static Delegate GetGetSegmentUrl_IHandler ()
		{
			if (cb_getSegmentUrl_I == null)
				cb_getSegmentUrl_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetSegmentUrl_I);
			return cb_getSegmentUrl_I;
		}

		static IntPtr n_GetSegmentUrl_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Xamarin.Exoplayer.Dash.IDashSegmentIndex __this = Java.Lang.Object.GetObject<Xamarin.Exoplayer.Dash.IDashSegmentIndex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed RangedUri is turned into a new local JNI reference, which becomes the
			// return value handed back to the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.GetSegmentUrl (p0));
		}

		IntPtr id_getSegmentUrl_I;

		static Delegate cb_getTimeUs_I;
		static Delegate GetGetTimeUs_IHandler ()
		{
			if (cb_getTimeUs_I == null)
				cb_getTimeUs_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long>) n_GetTimeUs_I);
			return cb_getTimeUs_I;
		}

		static long n_GetTimeUs_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Xamarin.Exoplayer.Dash.IDashSegmentIndex __this = Java.Lang.Object.GetObject<Xamarin.Exoplayer.Dash.IDashSegmentIndex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetTimeUs (p0);
		}

		IntPtr id_getTimeUs_I;

		/// <summary>
		/// Found once when the type is initialized, before any constructor runs, because Validate
		/// needs it. Unlike class_ref, it names the interface, not the instance's class.
		/// </summary>
		static readonly IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/dash/DashSegmentIndex");

		public unsafe long GetTimeUs (int segmentNum)
		{
			if (id_getTimeUs_I == IntPtr.Zero)
				id_getTimeUs_I = JNIEnv.GetMethodID (class_ref, "getTimeUs", "(I)J");
			// JValue packs the int segment number as the single JNI argument. The "(I)J" signature
			// takes an int and returns a long.
			return JNIEnv.CallLongMethod (Handle, id_getTimeUs_I, new JValue (segmentNum));
		}

		public unsafe global::Xamarin.Exoplayer.Dash.Mpd.RangedUri GetSegmentUrl (int segmentNum)
		{
			if (id_getSegmentUrl_I == IntPtr.Zero)
				id_getSegmentUrl_I = JNIEnv.GetMethodID (class_ref, "getSegmentUrl", "(I)Lcom/google/android/exoplayer/dash/mpd/RangedUri;");
			// TransferLocalRef hands the local reference returned by CallObjectMethod to the
			// managed wrapper, which then owns it and releases it.
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.RangedUri> (JNIEnv.CallObjectMethod (Handle, id_getSegmentUrl_I, new JValue (segmentNum)), JniHandleOwnership.TransferLocalRef);
		}

		public unsafe int GetSegmentNum (long timeUs)
		{
			if (id_getSegmentNum_J == IntPtr.Zero)
				id_getSegmentNum_J = JNIEnv.GetMethodID (class_ref, "getSegmentNum", "(J)I");
			// The long time is passed as a JNI long to match the "(J)I" signature, and the segment
			// number comes back as an int.
			return JNIEnv.CallIntMethod (Handle, id_getSegmentNum_J, new JValue (timeUs));
		}

		public unsafe long GetDurationUs (int segmentNum)
		{
			if (id_getDurationUs_I == IntPtr.Zero)
				id_getDurationUs_I = JNIEnv.GetMethodID (class_ref, "getDurationUs", "(I)J");
			// Like GetTimeUs, this takes an int segment number and returns a long duration through
			// CallLongMethod, using its own cached method ID.
			return JNIEnv.CallLongMethod (Handle, id_getDurationUs_I, new JValue (segmentNum));
		}
	}
}
