/*
 * Exposes the Java UTC timing resolver and its nested callback and parser types to managed code
 * through JNI. Most managed calls look up a Java method ID once, keep it in a field, and invoke
 * the Java method on the wrapped handle. In the other direction, Register attributes name handler
 * factories whose delegates let Java reach managed implementations of the callback and of Parse,
 * after each JNI argument is turned into a managed object. Both parsers follow one pattern: the
 * string and stream become local JNI references, go to Java, and are deleted in a finally block
 * however the call ends.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Dash.Mpd {
	
	/// <java-name>
	/// com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver", DoNotGenerateAcw=true)]
	public sealed partial class UtcTimingElementResolver : Java.Lang.Object, global::Xamarin.Exoplayer.Upstream.Loader.ICallback {
		/// <summary>
		/// Wraps an existing Java object; the transfer value says whether the base class takes over
		/// the incoming local or global reference or leaves it with the caller.
		/// </summary>
		internal UtcTimingElementResolver (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Zero until class_ref is first read; FindClass then stores the class handle here, and
		/// later reads return it without another lookup.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return Android.Runtime.JNIEnv.FindClass ("com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver", ref java_class_handle); 
			}
		}

		/// <summary>
		/// Method IDs for the loader calls below, shared by all instances; each stays zero until
		/// its method first runs and fetches it with GetMethodID.
		/// </summary>
		static IntPtr id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
		static IntPtr id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
		static IntPtr id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_;
		static IntPtr id_resolveTimingElement_Lcom_google_android_exoplayer_upstream_UriDataSource_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_JLcom_google_android_exoplayer_dash_mpd_UtcTimingElementResolver_UtcTimingCallback_;
		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper binds; the parsers below compare against them to choose
		/// virtual or nonvirtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UtcTimingElementResolver); }
		}

		/// <java-name>
		/// com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$UtcTimingCallback
		/// </java-name>
		[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$UtcTimingCallback", DoNotGenerateAcw=true)]
		internal partial class IUtcTimingCallbackInvoker : Java.Lang.Object, IUtcTimingCallback {
			/// <summary>
			/// Wraps any Java object that implements the callback interface so managed code can
			/// call it as an IUtcTimingCallback. The interface class reference is looked up once
			/// when the type initializes and serves only for the instance check in Validate.
			/// </summary>
			static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$UtcTimingCallback");

			/// <summary>
			/// Global reference to the runtime class of the wrapped object, not to the interface;
			/// method IDs are looked up against it, and Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Validate runs before the base constructor stores the handle, so an object of the
			/// wrong type throws before any wrapper exists. The local class reference is promoted
			/// to a global one and deleted at once, so the constructor leaves no local reference
			/// behind.
			/// </summary>
			public IUtcTimingCallbackInvoker (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				var lref = Android.Runtime.JNIEnv.GetObjectClass (Handle);
				class_ref = Android.Runtime.JNIEnv.NewGlobalRef (lref);
				Android.Runtime.JNIEnv.DeleteLocalRef (lref);
			}

			/// <summary>
			/// Returns the managed peer for the handle, existing or new, with the ownership given
			/// by transfer.
			/// </summary>
			public static IUtcTimingCallback GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<IUtcTimingCallback>(handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException naming the actual Java class when the object does not
			/// implement the callback interface; otherwise returns the handle unchanged.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
							Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.dash.mpd.UtcTimingElementResolver.UtcTimingCallback"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference and zeroes it, so a second Dispose skips the
			/// delete, before the base class releases the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Returns the per-instance runtime class, so two invokers wrapping different
			/// implementations can report different threshold classes.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IUtcTimingCallbackInvoker); }
			}
			

			/// <summary>
			/// Delegate cache shared by all instances; the handler factory below fills it on first
			/// request.
			/// </summary>
			static Delegate cb_onTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute of IUtcTimingCallback.OnTimestampError, so the
			/// runtime looks it up by name when registering a managed implementation with Java;
			/// JNINativeWrapper wraps n_OnTimestampError once and the delegate is cached.
			/// </summary>
			static Delegate GetOnTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_Handler ()
			{
				if (cb_onTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_ == null)
					cb_onTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_);
				return cb_onTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_;
			}

			/// <summary>
			/// Entry point for Java calls: maps the receiver, the timing element and the exception
			/// to managed peers with DoNotTransfer, since the JNI references still belong to the
			/// Java caller, then forwards to the managed OnTimestampError.
			/// </summary>
			static void n_OnTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver.IUtcTimingCallback __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver.IUtcTimingCallback> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::Java.IO.IOException p1 = global::Java.Lang.Object.GetObject<global::Java.IO.IOException> (native_p1, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.OnTimestampError (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID, because it is looked up against this instance's runtime
			/// class rather than a shared one.
			/// </summary>
			IntPtr id_onTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_;

			static Delegate cb_onTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_J;
#pragma warning disable 0169
			/// <summary>
			/// Same scheme as the error handler, for onTimestampResolved; the delegate's last
			/// parameter is long because the Java signature's second argument is J, a 64-bit long.
			/// </summary>
			static Delegate GetOnTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_JHandler ()
			{
				if (cb_onTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_J == null)
					cb_onTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long>) n_OnTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_J);
				return cb_onTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_J;
			}

			/// <summary>
			/// The long arrives as a plain value and needs no conversion; only the receiver and the
			/// timing element are mapped to managed peers.
			/// </summary>
			static void n_OnTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
			{
				global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver.IUtcTimingCallback __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver.IUtcTimingCallback> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.OnTimestampResolved (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_J;

			/// <summary>
			/// Calls Java onTimestampResolved on the wrapped object, fetching the method ID against
			/// class_ref on first use; p1 goes to Java as a 64-bit long.
			/// </summary>
			public unsafe void OnTimestampResolved (global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement p0, long p1)
			{
				if (id_onTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_J == IntPtr.Zero)
					id_onTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_J = JNIEnv.GetMethodID (class_ref, "onTimestampResolved", "(Lcom/google/android/exoplayer/dash/mpd/UtcTimingElement;J)V");
				JNIEnv.CallVoidMethod (Handle, id_onTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_J, new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// Same as OnTimestampResolved, but passes the IOException reference as the second
			/// argument.
			/// </summary>
			public unsafe void OnTimestampError (global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement p0, global::Java.IO.IOException p1)
			{
				if (id_onTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_ == IntPtr.Zero)
					id_onTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_ = JNIEnv.GetMethodID (class_ref, "onTimestampError", "(Lcom/google/android/exoplayer/dash/mpd/UtcTimingElement;Ljava/io/IOException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_, new JValue (p0), new JValue (p1));
			}
		}
		
		/// <java-name>
		/// com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$UtcTimingCallback
		/// </java-name>
		[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$UtcTimingCallback", "", "Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver/IUtcTimingCallbackInvoker")]
		public interface IUtcTimingCallback : Android.Runtime.IJavaObject {
			
			/// <summary>
			/// The third Register argument names the handler factory and the invoker type, which
			/// route Java calls of onTimestampError to a managed implementation of this interface.
			/// </summary>
			[global::Android.Runtime.Register ("onTimestampError", "(Lcom/google/android/exoplayer/dash/mpd/UtcTimingElement;Ljava/io/IOException;)V", "GetOnTimestampError_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_Ljava_io_IOException_Handler:Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver/IUtcTimingCallbackInvoker, XamarinExoPlayer")]
			void OnTimestampError (global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement p0, global::Java.IO.IOException p1);

			
			[global::Android.Runtime.Register ("onTimestampResolved", "(Lcom/google/android/exoplayer/dash/mpd/UtcTimingElement;J)V", "GetOnTimestampResolved_Lcom_google_android_exoplayer_dash_mpd_UtcTimingElement_JHandler:Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver/IUtcTimingCallbackInvoker, XamarinExoPlayer")]
			void OnTimestampResolved (global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement p0, long p1);

		}
		/// <java-name>
		/// com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$Iso8601Parser
		/// </java-name>
		[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$Iso8601Parser", DoNotGenerateAcw=true)]
		public partial class Iso8601Parser : Java.Lang.Object, global::Xamarin.Exoplayer.Upstream.UriLoadable.IParser {
			/// <summary>
			/// Class handle cache for Iso8601Parser, separate from the outer class's; filled on
			/// first read of class_ref.
			/// </summary>
			internal static IntPtr java_class_handle;

			/// <summary>
			/// Protected, so managed code obtains instances by wrapping existing Java objects or
			/// through subclasses.
			/// </summary>
			protected Iso8601Parser (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return Android.Runtime.JNIEnv.FindClass ("com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$Iso8601Parser", ref java_class_handle); 
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Iso8601Parser); } 
			}

			/// <summary>
			/// Handler delegate cache for parse; its factory is named in the Register attribute on
			/// Parse, so Java can call a managed subclass that overrides Parse.
			/// </summary>
			static Delegate cb_parse_Ljava_lang_String_Ljava_io_InputStream_;
#pragma warning disable 0169
			static Delegate GetParse_Ljava_lang_String_Ljava_io_InputStream_Handler ()
			{
				if (cb_parse_Ljava_lang_String_Ljava_io_InputStream_ == null)
					cb_parse_Ljava_lang_String_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_lang_String_Ljava_io_InputStream_);
				return cb_parse_Ljava_lang_String_Ljava_io_InputStream_;
			}

			/// <summary>
			/// Java-to-managed path: wraps the Java InputStream as a Stream with InputStreamInvoker
			/// and reads the string, neither taking ownership, then calls the virtual Parse so an
			/// override runs. The resulting Long goes back to Java as a new local reference.
			/// </summary>
			static IntPtr n_Parse_Ljava_lang_String_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver.Iso8601Parser __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver.Iso8601Parser> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				string p0 = Android.Runtime.JNIEnv.GetString (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::System.IO.Stream p1 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p1, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Parse (p0, p1));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Static method ID for the virtual call path, resolved against this class on first
			/// use.
			/// </summary>
			static IntPtr id_parse_Ljava_lang_String_Ljava_io_InputStream_;
			/// <summary>
			/// Meets IParser, whose Parse returns Java.Lang.Object, by calling the typed Parse and
			/// casting the Long result up.
			/// </summary>
			global::Java.Lang.Object global::Xamarin.Exoplayer.Upstream.UriLoadable.IParser.Parse (string p0, global::System.IO.Stream p1)
			{
				return global::Java.Interop.JavaObjectExtensions.JavaCast<Java.Lang.Object> (Parse (p0, p1));
			}

			/// <summary>
			/// The string and stream become local JNI references that the finally block deletes
			/// whether the call returns or throws. When the object is exactly Iso8601Parser, a
			/// virtual call dispatches on the Java side; for a managed subclass the Java
			/// implementation is called nonvirtually, so base.Parse from an override reaches Java
			/// code instead of looping back into the override. That branch looks up its method ID
			/// on every call. TransferLocalRef hands the returned local reference to the managed
			/// Long.
			/// </summary>
			[Register ("parse", "(Ljava/lang/String;Ljava/io/InputStream;)Ljava/lang/Long;", "GetParse_Ljava_lang_String_Ljava_io_InputStream_Handler")]
			public virtual unsafe global::Java.Lang.Long Parse (string p0, global::System.IO.Stream p1)
			{
				if (id_parse_Ljava_lang_String_Ljava_io_InputStream_ == IntPtr.Zero)
					id_parse_Ljava_lang_String_Ljava_io_InputStream_ = JNIEnv.GetMethodID (class_ref, "parse", "(Ljava/lang/String;Ljava/io/InputStream;)Ljava/lang/Long;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p1);
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (JNIEnv.CallObjectMethod (Handle, id_parse_Ljava_lang_String_Ljava_io_InputStream_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", "(Ljava/lang/String;Ljava/io/InputStream;)Ljava/lang/Long;"), new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <java-name>
		/// com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$XsDateTimeParser
		/// </java-name>
		[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$XsDateTimeParser", DoNotGenerateAcw=true)]
		public partial class XsDateTimeParser : Java.Lang.Object, global::Xamarin.Exoplayer.Upstream.UriLoadable.IParser {
			/// <summary>
			/// Repeats Iso8601Parser's binding pattern against its own Java class, with its own
			/// class handle, delegate and method ID caches.
			/// </summary>
			internal static IntPtr java_class_handle;

			protected XsDateTimeParser (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return Android.Runtime.JNIEnv.FindClass ("com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$XsDateTimeParser", ref java_class_handle); 
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (XsDateTimeParser); } 
			}

			/// <summary>
			/// Kept apart from Iso8601Parser's delegate cache because each nested class has its own
			/// static fields.
			/// </summary>
			static Delegate cb_parse_Ljava_lang_String_Ljava_io_InputStream_;
#pragma warning disable 0169
			static Delegate GetParse_Ljava_lang_String_Ljava_io_InputStream_Handler ()
			{
				if (cb_parse_Ljava_lang_String_Ljava_io_InputStream_ == null)
					cb_parse_Ljava_lang_String_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_lang_String_Ljava_io_InputStream_);
				return cb_parse_Ljava_lang_String_Ljava_io_InputStream_;
			}

			/// <summary>
			/// Same conversion as in Iso8601Parser: arguments wrapped without taking ownership,
			/// virtual Parse called, Long returned to Java as a local reference.
			/// </summary>
			static IntPtr n_Parse_Ljava_lang_String_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver.XsDateTimeParser __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver.XsDateTimeParser> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				string p0 = Android.Runtime.JNIEnv.GetString (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::System.IO.Stream p1 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p1, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Parse (p0, p1));
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_parse_Ljava_lang_String_Ljava_io_InputStream_;
			global::Java.Lang.Object global::Xamarin.Exoplayer.Upstream.UriLoadable.IParser.Parse (string p0, global::System.IO.Stream p1)
			{
				return global::Java.Interop.JavaObjectExtensions.JavaCast<Java.Lang.Object> (Parse (p0, p1));
			}

			[Register ("parse", "(Ljava/lang/String;Ljava/io/InputStream;)Ljava/lang/Long;", "GetParse_Ljava_lang_String_Ljava_io_InputStream_Handler")]
			public virtual unsafe global::Java.Lang.Long Parse (string p0, global::System.IO.Stream p1)
			{
				if (id_parse_Ljava_lang_String_Ljava_io_InputStream_ == IntPtr.Zero)
					id_parse_Ljava_lang_String_Ljava_io_InputStream_ = JNIEnv.GetMethodID (class_ref, "parse", "(Ljava/lang/String;Ljava/io/InputStream;)Ljava/lang/Long;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p1);
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (JNIEnv.CallObjectMethod (Handle, id_parse_Ljava_lang_String_Ljava_io_InputStream_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", "(Ljava/lang/String;Ljava/io/InputStream;)Ljava/lang/Long;"), new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// The empty third Register argument gives no handler, so these loader callbacks only
		/// forward managed calls to the Java resolver. This one passes the loadable and its
		/// IOException through CallVoidMethod after fetching the method ID once.
		/// </summary>
		[Register ("onLoadError", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;Ljava/io/IOException;)V", "")]
		public unsafe void OnLoadError (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0, global::Java.IO.IOException p1)
		{
			if (id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ == IntPtr.Zero)
				id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ = JNIEnv.GetMethodID (class_ref, "onLoadError", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;Ljava/io/IOException;)V");
			JNIEnv.CallVoidMethod (Handle, id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Forwards completion of p0 to the Java resolver; the method ID is fetched on first use
		/// and kept in the static field.
		/// </summary>
		[Register ("onLoadCompleted", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V", "")]
		public unsafe void OnLoadCompleted (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0)
		{
			if (id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == IntPtr.Zero)
				id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNIEnv.GetMethodID (class_ref, "onLoadCompleted", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V");
			JNIEnv.CallVoidMethod (Handle, id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_, new JValue (p0));
		}

		/// <summary>
		/// Forwards cancellation the same way; as the class is sealed, there is one virtual Java
		/// call and no nonvirtual branch.
		/// </summary>
		[Register ("onLoadCanceled", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V", "")]
		public unsafe void OnLoadCanceled (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0)
		{
			if (id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == IntPtr.Zero)
				id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNIEnv.GetMethodID (class_ref, "onLoadCanceled", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V");
			JNIEnv.CallVoidMethod (Handle, id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_, new JValue (p0));
		}
	}
}
