/*
 * Wraps a Java frame-release-time helper so managed code can construct it and call its methods
 * through JNI. Each member resolves the Java class through class_ref and caches its JNI method ID
 * in a static field on first use. It then forwards the call to the Java instance held in Handle.
 * The type is both a Choreographer frame callback (DoFrame) and the video renderer's release-time
 * helper (AdjustReleaseTime).
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SmoothFrameReleaseTimeHelper']"
	[global::Android.Runtime.RegisterAttribute ("com/google/android/exoplayer/SmoothFrameReleaseTimeHelper", DoNotGenerateAcw=true)]
	public sealed partial class SmoothFrameReleaseTimeHelper : global::Java.Lang.Object, global::Android.Views.Choreographer.IFrameCallback, global::Xamarin.Exoplayer.MediaCodecVideoTrackRenderer.IFrameReleaseTimeHelper {
		/// <summary>
		/// JNIEnv.FindClass fills this in through the ref argument, so later reads of class_ref
		/// reuse the stored handle.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/SmoothFrameReleaseTimeHelper", ref java_class_handle);
			}
		}

		/// <summary>
		/// Java.Lang.Object reads these two members to learn which Java class and which managed
		/// type this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SmoothFrameReleaseTimeHelper); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this wrapper takes ownership of
		/// it.
		/// </summary>
		internal SmoothFrameReleaseTimeHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// JNI method ID for the (float, boolean) constructor, looked up on the first construction
		/// and reused afterwards.
		/// </summary>
		static IntPtr id_ctor_FZ;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SmoothFrameReleaseTimeHelper']/constructor[@name='SmoothFrameReleaseTimeHelper' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register (".ctor", "(FZ)V", "")]
		public SmoothFrameReleaseTimeHelper (float p0, bool p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature: one float, one boolean, void return.
			const string __id = "(FZ)V";

			if (id_ctor_FZ == IntPtr.Zero)
				id_ctor_FZ = JNIEnv.GetMethodID (class_ref, "<init>", "(FZ)V");
			// When the runtime type is not exactly this class, the Java object is created through
			// StartCreateInstance and FinishCreateInstance with the same signature and arguments.
			if (GetType () != typeof (SmoothFrameReleaseTimeHelper)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), __id, new JValue (p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, __id, new JValue (p0), new JValue (p1));
				return;
			}

			// NewObject runs the Java constructor, and TransferLocalRef hands the returned local
			// reference to this wrapper to own.
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor_FZ, new JValue (p0), new JValue (p1)),
					JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Stays zero until the first AdjustReleaseTime call fills it.
		/// </summary>
		static IntPtr id_adjustReleaseTime_JJ;

		static IntPtr id_disable;
		[Register ("disable", "()V", "")]
		public void Disable ()
		{
			if (id_disable == IntPtr.Zero)
				id_disable = JNIEnv.GetMethodID (class_ref, "disable", "()V");
			try {
				JNIEnv.CallVoidMethod  (Handle, id_disable);
			} finally {
			}
		}

		static IntPtr id_doFrame_J;

		static IntPtr id_enable;
		[Register ("enable", "()V", "")]
		public void Enable ()
		{
			if (id_enable == IntPtr.Zero)
				id_enable = JNIEnv.GetMethodID (class_ref, "enable", "()V");
			try {
				JNIEnv.CallVoidMethod  (Handle, id_enable);
			} finally {
			}
		}

		static IntPtr id_onSynced;
		[Register ("onSynced", "()V", "")]
		protected void OnSynced ()
		{
			if (id_onSynced == IntPtr.Zero)
				id_onSynced = JNIEnv.GetMethodID (class_ref, "onSynced", "()V");
			try {
				JNIEnv.CallVoidMethod  (Handle, id_onSynced);
			} finally {
			}
		}

		/// <summary>
		/// Passes the frame time in nanoseconds unchanged to the Java doFrame.
		/// </summary>
		[Register ("doFrame", "(J)V", "")]
		public unsafe void DoFrame (long frameTimeNanos)
		{
			if (id_doFrame_J == IntPtr.Zero)
				id_doFrame_J = JNIEnv.GetMethodID (class_ref, "doFrame", "(J)V");
			JNIEnv.CallVoidMethod (Handle, id_doFrame_J, new JValue (frameTimeNanos));
		}

		/// <summary>
		/// The result is whatever the Java adjustReleaseTime returns for the two long arguments; no
		/// managed arithmetic is applied.
		/// </summary>
		[Register ("adjustReleaseTime", "(JJ)J", "")]
		public unsafe long AdjustReleaseTime (long p0, long p1)
		{
			if (id_adjustReleaseTime_JJ == IntPtr.Zero)
				id_adjustReleaseTime_JJ = JNIEnv.GetMethodID (class_ref, "adjustReleaseTime", "(JJ)J");
			return JNIEnv.CallLongMethod (Handle, id_adjustReleaseTime_JJ, new JValue (p0), new JValue (p1));
		}
	}
}
