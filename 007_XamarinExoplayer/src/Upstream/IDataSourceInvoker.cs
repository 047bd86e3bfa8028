/*
 * Lets managed code use any Java object implementing DataSource through the IDataSource interface,
 * and lets Java call into managed IDataSource implementations. The constructor checks the handle's
 * type and keeps a global reference to the object's actual Java class. Method IDs for open, read
 * and close are resolved lazily against that class and cached in instance fields. The static n_
 * methods handle calls from Java to managed code and are reached through the handler names in the
 * Register attributes. Dispose releases the global class reference before the base disposal runs.
 */
using System;
using System.Runtime.CompilerServices;

using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Java.Interop;
using Java.Lang;

namespace Xamarin.Exoplayer.Upstream {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='DataSource']"
	[Register ("com/google/android/exoplayer/upstream/DataSource", DoNotGenerateAcw=true)]
	internal class IDataSourceInvoker : global::Java.Lang.Object, global::Xamarin.Exoplayer.Upstream.IDataSource {

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/upstream/DataSource");

		IntPtr class_ref;

		/// <summary>
		/// Validate runs as the base-constructor argument, so a handle of the wrong type throws
		/// before the wrapper is set up. GetObjectClass returns a local reference that is valid
		/// only in the current JNI frame, so it is promoted to a global reference for the wrapper's
		/// lifetime and the local one is deleted.
		/// </summary>
		public IDataSourceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			var lref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (lref);
			JNIEnv.DeleteLocalRef (lref);
		}

		/// <summary>
		/// Returns the managed IDataSource that the runtime maps to handle, with transfer deciding
		/// who owns the reference.
		/// </summary>
		public static global::Xamarin.Exoplayer.Upstream.IDataSource GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.IDataSource> (handle, transfer);
		}

		/// <summary>
		/// A handle to a Java object that does not implement DataSource gives an
		/// InvalidCastException naming that object's class and
		/// com.google.android.exoplayer.upstream.DataSource.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.upstream.DataSource"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after deleting it stops a second Dispose from deleting the same
			// global reference again.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Returns the object's concrete runtime class, not the DataSource interface, because the
		/// calls are made on the actual instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (IDataSourceInvoker); }
		}

		static Delegate cb_close;

		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Upstream.IDataSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.IDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		/// <summary>
		/// This is an instance field because class_ref can differ between wrapped objects, so a
		/// method ID cached for one class must not be shared with another.
		/// </summary>
		IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='DataSource']/method[@name='close' and count(parameter)=0]"
		public void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_close);
		}

		static Delegate cb_open_Lcom_google_android_exoplayer_upstream_DataSpec_;
#pragma warning disable 0169
		static Delegate GetOpen_Lcom_google_android_exoplayer_upstream_DataSpec_Handler ()
		{
			if (cb_open_Lcom_google_android_exoplayer_upstream_DataSpec_ == null)
				cb_open_Lcom_google_android_exoplayer_upstream_DataSpec_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long>) n_Open_Lcom_google_android_exoplayer_upstream_DataSpec_);
			return cb_open_Lcom_google_android_exoplayer_upstream_DataSpec_;
		}

		static long n_Open_Lcom_google_android_exoplayer_upstream_DataSpec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The DataSpec argument is wrapped without taking ownership, and the long from the
			// managed Open goes back to Java unchanged.
			global::Xamarin.Exoplayer.Upstream.IDataSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.IDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Exoplayer.Upstream.DataSpec p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.DataSpec> (native_p0, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.Open (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_open_Lcom_google_android_exoplayer_upstream_DataSpec_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='DataSource']/method[@name='open' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.upstream.DataSpec']]"
		[Register ("open", "(Lcom/google/android/exoplayer/upstream/DataSpec;)J", "GetOpen_Lcom_google_android_exoplayer_upstream_DataSpec_Handler")]
		public long Open (global::Xamarin.Exoplayer.Upstream.DataSpec p0)
		{
			if (id_open_Lcom_google_android_exoplayer_upstream_DataSpec_ == IntPtr.Zero)
				id_open_Lcom_google_android_exoplayer_upstream_DataSpec_ = JNIEnv.GetMethodID (class_ref, "open", "(Lcom/google/android/exoplayer/upstream/DataSpec;)J");
			// The DataSpec is passed by its existing handle, and the long from Java's open is
			// returned as it is.
			long __ret = JNIEnv.CallLongMethod (Handle, id_open_Lcom_google_android_exoplayer_upstream_DataSpec_, new JValue (p0));
			return __ret;
		}

		static Delegate cb_read_arrayBII;
#pragma warning disable 0169
		static Delegate GetRead_arrayBIIHandler ()
		{
			if (cb_read_arrayBII == null)
				cb_read_arrayBII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, int>) n_Read_arrayBII);
			return cb_read_arrayBII;
		}

		static int n_Read_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Xamarin.Exoplayer.Upstream.IDataSource __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.IDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java array is copied into a new managed array and passed to Read. It is then
			// copied back so bytes the managed implementation wrote reach the Java caller's
			// buffer.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.Read (p0, p1, p2);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_read_arrayBII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='DataSource']/method[@name='read' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("read", "([BII)I", "GetRead_arrayBIIHandler")]
		public int Read (byte[] p0, int p1, int p2)
		{
			if (id_read_arrayBII == IntPtr.Zero)
				id_read_arrayBII = JNIEnv.GetMethodID (class_ref, "read", "([BII)I");
			// NewArray copies p0 into a new Java array. After the call its contents are copied
			// back into p0, so data written by the Java read shows up in the managed buffer, and
			// then the local reference is deleted.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// The two int arguments go through unchanged, and the int result of the Java read is
			// returned as it is.
			int __ret = JNIEnv.CallIntMethod (Handle, id_read_arrayBII, new JValue (native_p0), new JValue (p1), new JValue (p2));
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}
	}

}
