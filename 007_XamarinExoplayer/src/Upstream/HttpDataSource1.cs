/*
 * Binds the Java class HttpDataSource$1, a Predicate implementation, so managed code can call its
 * evaluate methods and Java can call back into managed overrides. Calls from Java arrive through
 * the handler named in each Register attribute, which builds and caches a delegate. That delegate
 * turns the raw handles into managed objects without taking ownership and calls the virtual
 * Evaluate. Calls from managed code go the other way: they resolve a method ID once and invoke the
 * Java method on Handle.
 */
using System;
using System.Runtime.CompilerServices;

using Android.Runtime;

namespace Xamarin.Exoplayer.Upstream {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='HttpDataSource.1']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/upstream/HttpDataSource$1", DoNotGenerateAcw=true)]
	public partial class HttpDataSource1 : global::Java.Lang.Object, global::Xamarin.Exoplayer.Util.IPredicate {

		internal static IntPtr java_class_handle;

		protected HttpDataSource1 (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/upstream/HttpDataSource$1", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (HttpDataSource1); }
		}

		static Delegate cb_evaluate_Ljava_lang_Object_;

		/// <summary>
		/// Builds the callback delegate once and reuses it afterwards; the runtime finds this
		/// method by the handler name given in the Register attribute.
		/// </summary>
		static Delegate GetEvaluate_Ljava_lang_Object_Handler ()
		{
			if (cb_evaluate_Ljava_lang_Object_ == null)
				cb_evaluate_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Evaluate_Ljava_lang_Object_);
			return cb_evaluate_Ljava_lang_Object_;
		}

		static bool n_Evaluate_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because these handles belong to the calling Java frame, so the
			// wrappers must not release them.
			global::Xamarin.Exoplayer.Upstream.HttpDataSource1 __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.HttpDataSource1> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Evaluate (p0);
			return __ret;
		}
		static Delegate cb_evaluate_Ljava_lang_String_;

		static Delegate GetEvaluate_Ljava_lang_String_Handler ()
		{
			if (cb_evaluate_Ljava_lang_String_ == null)
				cb_evaluate_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Evaluate_Ljava_lang_String_);
			return cb_evaluate_Ljava_lang_String_;
		}

		static bool n_Evaluate_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Exoplayer.Upstream.HttpDataSource1 __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.HttpDataSource1> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string argument is copied into a managed string without taking ownership of
			// its handle.
			string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Evaluate (p0);
			return __ret;
		}

		/// <summary>
		/// The interface path converts p0 with ToString and forwards it to the String overload, so
		/// p0 must not be null.
		/// </summary>
		bool Xamarin.Exoplayer.Util.IPredicate.Evaluate (Java.Lang.Object p0)
		{
			return Evaluate (p0.ToString ());
		}

		static IntPtr id_evaluate_Ljava_lang_Object_;
		static IntPtr id_evaluate_Ljava_lang_String_;

		[Register ("evaluate", "(Ljava/lang/String;)Z", "GetEvaluate_Ljava_lang_String_Handler")]
		public virtual unsafe bool Evaluate (string p0)
		{
			if (id_evaluate_Ljava_lang_String_ == IntPtr.Zero)
				id_evaluate_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "evaluate", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// When this object is exactly HttpDataSource1, a virtual Java call is made. For a
				// managed subclass, a nonvirtual call on ThresholdClass runs the Java
				// implementation directly, so an override that calls base does not loop back into
				// itself.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_evaluate_Ljava_lang_String_, new JValue (native_p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "evaluate", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			} finally {
				// Releases the Java string from NewString even when the call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("evaluate", "(Ljava/lang/Object;)Z", "GetEvaluate_Ljava_lang_Object_Handler")]
		public virtual unsafe bool Evaluate (global::Java.Lang.Object p0)
		{
			if (id_evaluate_Ljava_lang_Object_ == IntPtr.Zero)
				id_evaluate_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "evaluate", "(Ljava/lang/Object;)Z");
			// Uses the same dispatch rule as the String overload, but p0 is passed by its existing
			// handle, so there is no local reference to delete.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_evaluate_Ljava_lang_Object_, new JValue (p0));
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "evaluate", "(Ljava/lang/Object;)Z"), new JValue (p0));
		}
	}
}
