/*
 * Exposes the Java Loader class and its nested callback, load task, loadable and exception types
 * to managed code by forwarding each call through JNI. Each wrapper resolves its Java class once.
 * It looks up each method ID on first use and caches it, so later calls skip the lookup. The
 * invoker classes work in two directions. Their instance methods call into a Java object that
 * implements Callback or Loadable. Their static n_ methods are reached from Java through handler
 * delegates named in the interface Register attributes, and they dispatch to a managed
 * implementation. Each invoker holds a global reference to its object's runtime class from
 * construction until Dispose.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Upstream {
// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']"
[global::Android.Runtime.Register ("com/google/android/exoplayer/upstream/Loader", DoNotGenerateAcw=true)]
public sealed partial class Loader : global::Java.Lang.Object {


	/// <summary>
	/// Cached Java class handle; it stays zero until the first read of class_ref fills it through
	/// the ref parameter.
	/// </summary>
	static IntPtr java_class_handle;
	internal static IntPtr class_ref {
		get {
			// FindClass looks the class up only while java_class_handle is zero and returns the
			// stored handle afterwards, so every method ID below is resolved against that same
			// class.
			return JNIEnv.FindClass ("com/google/android/exoplayer/upstream/Loader", ref java_class_handle);
		}
	}

	/// <summary>
	/// Wraps an existing Java Loader reference; transfer says whether this wrapper takes ownership
	/// of the JNI reference or leaves it with the caller.
	/// </summary>
	internal Loader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and managed
	/// type this wrapper binds.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (Loader); }
	}

	static IntPtr id_ctor_Ljava_lang_String_;

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/method[@name='isLoading' and count(parameter)=0]"
	public bool IsLoading {
		[Register ("isLoading", "()Z", "GetIsLoadingHandler")]
		get {
			// The method ID is looked up on the first read and kept in the static id_isLoading.
			// Two threads arriving here together both perform the lookup and store the same ID.
			if (id_isLoading == IntPtr.Zero)
				id_isLoading = JNIEnv.GetMethodID (class_ref, "isLoading", "()Z");
			try {
				// Invokes isLoading virtually on the wrapped Java object and returns its Java
				// boolean as a bool.
				return JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_isLoading);
			} finally {
			}
		}
	}

	static IntPtr id_isLoading;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/method[@name='cancelLoading' and count(parameter)=0]"
	[Register ("cancelLoading", "()V", "")]
	public unsafe void CancelLoading ()
	{
		// Same lazy lookup-and-cache pattern as IsLoading; cancelLoading takes no arguments and
		// returns nothing, so only the handle crosses the JNI boundary.
		if (id_cancelLoading == IntPtr.Zero)
			id_cancelLoading = JNIEnv.GetMethodID (class_ref, "cancelLoading", "()V");
		try {
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_cancelLoading);
		} finally {
		}
	}

	static IntPtr id_cancelLoading;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/method[@name='release' and count(parameter)=0]"
	[Register ("release", "()V", "")]
	public unsafe void Release ()
	{
		// release is resolved and cached the same way and invoked on the Java object behind
		// Handle.
		if (id_release == IntPtr.Zero)
			id_release = JNIEnv.GetMethodID (class_ref, "release", "()V");
		try {
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_release);
		} finally {
		}
	}

	static IntPtr id_release;

	static IntPtr id_startLoading_Landroid_os_Looper_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Lcom_google_android_exoplayer_upstream_Loader_Callback_;
	static IntPtr id_startLoading_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Lcom_google_android_exoplayer_upstream_Loader_Callback_;
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/interface[@name='Callback']"
	[Register ("com/google/android/exoplayer/upstream/Loader$Callback", DoNotGenerateAcw=true)]
	internal partial class ICallbackInvoker : global::Java.Lang.Object, Loader.ICallback {

		/// <summary>
		/// Per-instance global reference to the wrapped object's runtime class, which can be any
		/// class implementing Loader$Callback. The method IDs in this invoker are looked up against
		/// it, which is why they are instance fields rather than static ones.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Maps a JNI handle to an ICallback, letting the runtime return an existing peer or build
		/// this invoker type; transfer is passed through unchanged.
		/// </summary>
		public static Loader.ICallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<Loader.ICallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor takes the handle. An object that does not implement
			// Loader$Callback is therefore rejected with an InvalidCastException naming its actual
			// Java class, instead of being wrapped.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.upstream.Loader.Callback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the class global reference taken in the constructor, then zeroes the field
			// so a repeated Dispose skips the delete rather than freeing it twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs as the base constructor argument, so the type check happens before any
		/// wrapper state is set up.
		/// </summary>
		public ICallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame. It is therefore promoted to a global reference for the invoker's lifetime,
			// and the local one is released right away.
			IntPtr local_ref  = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Interface class used only by the instance check in Validate; it is resolved once when
		/// the type is first initialised.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/upstream/Loader$Callback");

		/// <summary>
		/// Unlike Loader, this returns the object's own runtime class captured in the constructor
		/// rather than a fixed class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Loader.ICallbackInvoker); }
		}

		/// <summary>
		/// Lazily created delegate handed to the runtime when Java calls onLoadCanceled on an
		/// object implemented in managed code; the handler name in ICallback's Register attribute
		/// points to the getter below.
		/// </summary>
		static Delegate cb_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
#pragma warning disable 0169
		static Delegate GetOnLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Handler ()
		{
			// Created on the first request and reused afterwards, so every registration shares one
			// delegate instance.
			if (cb_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == null)
				cb_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_);
			return cb_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
		}

		/// <summary>
		/// Entry point from Java. The managed ICallback peer is fetched for native__this, and the
		/// Loadable argument is wrapped with DoNotTransfer so the wrapper does not take ownership
		/// of the caller's reference.
		/// </summary>
		static void n_OnLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Loader.ICallback __this = global::Java.Lang.Object.GetObject<Loader.ICallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Loader.ILoadable p0 = global::Java.Lang.Object.GetObject<Loader.ILoadable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnLoadCanceled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Instance field, resolved against this invoker's class_ref on the first outbound
		/// OnLoadCanceled call.
		/// </summary>
		IntPtr id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;

		static Delegate cb_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy delegate pattern as the onLoadCanceled handler, registered for
		/// onLoadCompleted.
		/// </summary>
		static Delegate GetOnLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Handler ()
		{
			if (cb_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == null)
				cb_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_);
			return cb_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;
		}

		static void n_OnLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Loader.ICallback __this = global::Java.Lang.Object.GetObject<Loader.ICallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Loader.ILoadable p0 = global::Java.Lang.Object.GetObject<Loader.ILoadable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnLoadCompleted (p0);
		}
#pragma warning restore 0169

		IntPtr id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_;

		static Delegate cb_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_;
#pragma warning disable 0169
		/// <summary>
		/// The onLoadError delegate takes four pointers: the JNI environment, the receiver, the
		/// Loadable and the IOException.
		/// </summary>
		static Delegate GetOnLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_Handler ()
		{
			if (cb_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ == null)
				cb_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_);
			return cb_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_;
		}

		/// <summary>
		/// Wraps both the Loadable and the IOException without taking ownership before calling the
		/// managed OnLoadError.
		/// </summary>
		static void n_OnLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Loader.ICallback __this = global::Java.Lang.Object.GetObject<Loader.ICallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Loader.ILoadable p0 = global::Java.Lang.Object.GetObject<Loader.ILoadable> (native_p0, JniHandleOwnership.DoNotTransfer);
			Java.IO.IOException p1 = global::Java.Lang.Object.GetObject<Java.IO.IOException> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnLoadError (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_;

		public unsafe void OnLoadError (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0, global::Java.IO.IOException p1)
		{
			// Outbound direction: the method ID is cached per instance, then onLoadError is called
			// on the Java object behind Handle with both managed wrappers passed as JValue object
			// references.
			if (id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ == IntPtr.Zero)
				id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_ = JNIEnv.GetMethodID (class_ref, "onLoadError", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;Ljava/io/IOException;)V");
			JNIEnv.CallVoidMethod (Handle, id_onLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_, new JValue (p0), new JValue (p1));
		}

		public unsafe void OnLoadCompleted (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0)
		{
			if (id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == IntPtr.Zero)
				id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNIEnv.GetMethodID (class_ref, "onLoadCompleted", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V");
			// Calls onLoadCompleted on the Java object; the Loadable travels as an object
			// reference.
			JNIEnv.CallVoidMethod (Handle, id_onLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_, new JValue (p0));
		}

		public unsafe void OnLoadCanceled (global::Xamarin.Exoplayer.Upstream.Loader.ILoadable p0)
		{
			if (id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ == IntPtr.Zero)
				id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_ = JNIEnv.GetMethodID (class_ref, "onLoadCanceled", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V");
			JNIEnv.CallVoidMethod (Handle, id_onLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_, new JValue (p0));
		}
	}

	/// <summary>
	/// Binds the nested Java LoadTask, which is both an Android Handler and a Runnable. Instances
	/// are created from existing Java references through the internal constructor.
	/// </summary>
	[Register ("com/google/android/exoplayer/upstream/Loader$LoadTask", DoNotGenerateAcw=true)]
	public sealed class LoadTask : global::Android.OS.Handler, global::Java.Lang.IRunnable {

		static IntPtr java_class_handle;
		/// <summary>
		/// Declared new to hide the class_ref inherited from Handler, so the method IDs below
		/// resolve against Loader$LoadTask rather than the Handler class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/upstream/Loader$LoadTask", ref java_class_handle);
			}
		}

		internal LoadTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Loader.LoadTask); }
		}

		static IntPtr id_ctor_Lcom_google_android_exoplayer_upstream_Loader_Landroid_os_Looper_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Lcom_google_android_exoplayer_upstream_Loader_Callback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/class[@name='LoadTask']/method[@name='quit' and count(parameter)=0]"
		[Register ("quit", "()V", "")]
		public unsafe void Quit ()
		{
			// quit is resolved once against LoadTask and invoked on the wrapped object.
			if (id_quit == IntPtr.Zero)
				id_quit = JNIEnv.GetMethodID (class_ref, "quit", "()V");
			try {
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_quit);
			} finally {
			}
		}

		static IntPtr id_quit;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/class[@name='LoadTask']/method[@name='run' and count(parameter)=0]"
		[Register ("run", "()V", "")]
		public unsafe void Run ()
		{
			// Run implements IRunnable by calling the Java run method on the same object. Calling
			// it from managed code therefore executes the Java task body synchronously on the
			// calling thread.
			if (id_run == IntPtr.Zero)
				id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
			try {
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_run);
			} finally {
			}
		}

		static IntPtr id_run;
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/interface[@name='Loadable']"
	[Register ("com/google/android/exoplayer/upstream/Loader$Loadable", DoNotGenerateAcw=true)]
	internal class ILoadableInvoker : global::Java.Lang.Object, Loader.ILoadable {

		/// <summary>
		/// Same per-object class reference as in ICallbackInvoker, held until Dispose.
		/// </summary>
		IntPtr class_ref;

		public static Loader.ILoadable GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<Loader.ILoadable> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles whose object does not implement Loader$Loadable before the base
		/// constructor runs.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.upstream.Loader.Loadable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Promotes the object's class to a global reference and frees the temporary local one,
		/// mirroring ICallbackInvoker.
		/// </summary>
		public ILoadableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref  = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/upstream/Loader$Loadable");

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Loader.ILoadableInvoker); }
		}

		/// <summary>
		/// Delegate used when Java reads isLoadCanceled on a managed Loadable; its Func signature
		/// returns bool, so the managed answer goes back to Java as the JNI boolean result.
		/// </summary>
		static Delegate cb_isLoadCanceled;
#pragma warning disable 0169
		static Delegate GetIsLoadCanceledHandler ()
		{
			if (cb_isLoadCanceled == null)
				cb_isLoadCanceled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLoadCanceled);
			return cb_isLoadCanceled;
		}

		static bool n_IsLoadCanceled (IntPtr jnienv, IntPtr native__this)
		{
			Loader.ILoadable __this = global::Java.Lang.Object.GetObject<Loader.ILoadable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed property and returns it directly as the Java boolean.
			return __this.IsLoadCanceled;
		}
#pragma warning restore 0169

		IntPtr id_isLoadCanceled;
		public bool IsLoadCanceled {
			get {
				// Outbound getter: the method ID is cached in this instance and the Java boolean
				// is returned as a bool.
				if (id_isLoadCanceled == IntPtr.Zero)
					id_isLoadCanceled = JNIEnv.GetMethodID (class_ref, "isLoadCanceled", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isLoadCanceled);
			}
		}

		static Delegate cb_cancelLoad;
#pragma warning disable 0169
		static Delegate GetCancelLoadHandler ()
		{
			if (cb_cancelLoad == null)
				cb_cancelLoad = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelLoad);
			return cb_cancelLoad;
		}

		static void n_CancelLoad (IntPtr jnienv, IntPtr native__this)
		{
			// Dispatches a Java cancelLoad call to the managed Loadable; there are no arguments
			// besides the receiver.
			Loader.ILoadable __this = global::Java.Lang.Object.GetObject<Loader.ILoadable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CancelLoad ();
		}
#pragma warning restore 0169

		IntPtr id_cancelLoad;
		public unsafe void CancelLoad ()
		{
			if (id_cancelLoad == IntPtr.Zero)
				id_cancelLoad = JNIEnv.GetMethodID (class_ref, "cancelLoad", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_cancelLoad);
		}

		static Delegate cb_load;
#pragma warning disable 0169
		static Delegate GetLoadHandler ()
		{
			if (cb_load == null)
				cb_load = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Load);
			return cb_load;
		}

		/// <summary>
		/// A Java load call arrives here and runs the managed Load synchronously on the thread that
		/// called in from Java.
		/// </summary>
		static void n_Load (IntPtr jnienv, IntPtr native__this)
		{
			Loader.ILoadable __this = global::Java.Lang.Object.GetObject<Loader.ILoadable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Load ();
		}
#pragma warning restore 0169

		IntPtr id_load;
		public unsafe void Load ()
		{
			// Calls load on the Java object; the call returns only after the Java method returns.
			if (id_load == IntPtr.Zero)
				id_load = JNIEnv.GetMethodID (class_ref, "load", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_load);
		}

	}

	/// <summary>
	/// Binds the nested Java UnexpectedLoaderException as a Java.IO.IOException subtype, so it can
	/// be passed wherever an IOException is expected, such as the OnLoadError callback.
	/// </summary>
	[Register ("com/google/android/exoplayer/upstream/Loader$UnexpectedLoaderException", DoNotGenerateAcw=true)]
	public sealed class UnexpectedLoaderException : global::Java.IO.IOException {

		static IntPtr java_class_handle;
		/// <summary>
		/// Hides the inherited class_ref so ThresholdClass reports this nested exception class
		/// rather than IOException.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/upstream/Loader$UnexpectedLoaderException", ref java_class_handle);
			}
		}

		internal UnexpectedLoaderException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Loader.UnexpectedLoaderException); }
		}

		static IntPtr id_ctor_Ljava_lang_Exception_;
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/interface[@name='Callback']"
	[Register ("com/google/android/exoplayer/upstream/Loader$Callback", "", "Xamarin.Exoplayer.Upstream.Loader/ICallbackInvoker")]
	public interface ICallback : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/interface[@name='Callback']/method[@name='onLoadCanceled' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.upstream.Loader.Loadable']]"
		[Register ("onLoadCanceled", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V", "GetOnLoadCanceled_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Handler:Xamarin.Exoplayer.Upstream.Loader/ICallbackInvoker, XamarinExoPlayer")]
		void OnLoadCanceled (Loader.ILoadable p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/interface[@name='Callback']/method[@name='onLoadCompleted' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.upstream.Loader.Loadable']]"
		[Register ("onLoadCompleted", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;)V", "GetOnLoadCompleted_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Handler:Xamarin.Exoplayer.Upstream.Loader/ICallbackInvoker, XamarinExoPlayer")]
		void OnLoadCompleted (Loader.ILoadable p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/interface[@name='Callback']/method[@name='onLoadError' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer.upstream.Loader.Loadable'] and parameter[2][@type='java.io.IOException']]"
		[Register ("onLoadError", "(Lcom/google/android/exoplayer/upstream/Loader$Loadable;Ljava/io/IOException;)V", "GetOnLoadError_Lcom_google_android_exoplayer_upstream_Loader_Loadable_Ljava_io_IOException_Handler:Xamarin.Exoplayer.Upstream.Loader/ICallbackInvoker, XamarinExoPlayer")]
		void OnLoadError (Loader.ILoadable p0, Java.IO.IOException p1);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/interface[@name='Loadable']"
	[Register ("com/google/android/exoplayer/upstream/Loader$Loadable", "", "Xamarin.Exoplayer.Upstream.Loader/ILoadableInvoker")]
	public interface ILoadable : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/interface[@name='Loadable']/method[@name='isLoadCanceled' and count(parameter)=0]"
		bool IsLoadCanceled {
			// The getter carries the Register attribute, so Java isLoadCanceled calls map to this
			// property getter through GetIsLoadCanceledHandler.
			[Register ("isLoadCanceled", "()Z", "GetIsLoadCanceledHandler:Xamarin.Exoplayer.Upstream.Loader/ILoadableInvoker, XamarinExoPlayer")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/interface[@name='Loadable']/method[@name='cancelLoad' and count(parameter)=0]"
		[Register ("cancelLoad", "()V", "GetCancelLoadHandler:Xamarin.Exoplayer.Upstream.Loader/ILoadableInvoker, XamarinExoPlayer")]
		void CancelLoad ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/class[@name='Loader']/interface[@name='Loadable']/method[@name='load' and count(parameter)=0]"
		[Register ("load", "()V", "GetLoadHandler:Xamarin.Exoplayer.Upstream.Loader/ILoadableInvoker, XamarinExoPlayer")]
		void Load ();

	}
}
}
