/*
 * Bridges the Java text renderer interface, whose single method receives a list of cues, in both
 * directions. OnCues converts a managed IList<Cue> into a Java list reference, calls onCues on the
 * wrapped object and frees that reference. n_OnCues_Ljava_util_List_ does the reverse when Java
 * calls into a managed renderer. The constructor validates the handle and keeps a global class
 * reference that Dispose releases, and the method ID is resolved lazily against it.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Text {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='TextRenderer']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/text/TextRenderer", DoNotGenerateAcw=true)]
	internal class ITextRendererInvoker : global::Java.Lang.Object, global::Xamarin.Exoplayer.Text.ITextRenderer {

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/text/TextRenderer");

		IntPtr class_ref;

		/// <summary>
		/// Type-checks the handle before the base class owns it, then swaps the class's local
		/// reference for a global one held until Dispose.
		/// </summary>
		public ITextRendererInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public static global::Xamarin.Exoplayer.Text.ITextRenderer GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Text.ITextRenderer> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.text.TextRenderer"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ITextRendererInvoker); }
		}

		static Delegate cb_onCues_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetOnCues_Ljava_util_List_Handler ()
		{
			if (cb_onCues_Ljava_util_List_ == null)
				cb_onCues_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCues_Ljava_util_List_);
			return cb_onCues_Ljava_util_List_;
		}

		static void n_OnCues_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Exoplayer.Text.ITextRenderer __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Text.ITextRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java keeps ownership of the list handle, so it is wrapped with DoNotTransfer and
			// exposed as IList<Cue>.
			System.Collections.Generic.IList<global::Xamarin.Exoplayer.Text.Cue> p0 = global::Android.Runtime.JavaList<global::Xamarin.Exoplayer.Text.Cue>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCues (p0);
		}
#pragma warning restore 0169

		IntPtr id_onCues_Ljava_util_List_;
		public void OnCues (global::System.Collections.Generic.IList<global::Xamarin.Exoplayer.Text.Cue> p0)
		{
			// Cached per instance, because class_ref is the class of this particular Java object.
			if (id_onCues_Ljava_util_List_ == IntPtr.Zero)
				id_onCues_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onCues", "(Ljava/util/List;)V");
			// The local list reference is needed only for the call and is deleted right after it.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Xamarin.Exoplayer.Text.Cue>.ToLocalJniHandle (p0);
			JNIEnv.CallVoidMethod (Handle, id_onCues_Ljava_util_List_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
