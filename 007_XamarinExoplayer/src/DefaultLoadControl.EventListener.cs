/*
 * Binds a Java listener interface with a single boolean callback to C# in both directions.
 * IEventListenerInvoker wraps a Java object that implements the interface, so a C# call to
 * OnLoadingChanged is forwarded through JNI to the Java method. In the other direction, Java calls
 * n_OnLoadingChanged_Z, which finds the managed object behind the Java handle and calls its
 * OnLoadingChanged. IEventListenerImplementor is a Java-side peer that turns each callback into a
 * C# EventHandler call, carrying the boolean in an EventEventArgs.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer
{
	public sealed partial class DefaultLoadControl
	{
		[global::Android.Runtime.Register ("com/google/android/exoplayer/DefaultLoadControl$EventListener", "", "Xamarin.Exoplayer.DefaultLoadControl/IEventListenerInvoker")]
		public interface IEventListener : global::Android.Runtime.IJavaObject
		{
			/// <summary>
			/// The third string names the static method that supplies the native delegate used when
			/// Java invokes this method on a managed implementation.
			/// </summary>
			[global::Android.Runtime.Register ("onLoadingChanged", "(Z)V", "GetOnLoadingChanged_ZHandler:Xamarin.Exoplayer.DefaultLoadControl/IEventListenerInvoker, XamarinExoPlayer")]
			void OnLoadingChanged (bool p0);
		}

		[global::Android.Runtime.Register ("com/google/android/exoplayer/DefaultLoadControl$EventListener", DoNotGenerateAcw = true)]
		internal partial class IEventListenerInvoker : global::Java.Lang.Object, global::Xamarin.Exoplayer.DefaultLoadControl.IEventListener
		{
			/// <summary>
			/// The class is resolved once, when the type is initialised, and Validate checks every
			/// incoming handle against it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/exoplayer/DefaultLoadControl$EventListener");

			IntPtr class_ref;

			static Delegate cb_onLoadingChanged_Z;
			IntPtr id_onLoadingChanged_Z;
			static Action<IntPtr, IntPtr, bool> fp;

			public IEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer)
				: base (Validate (handle), transfer)
			{
				// The class is taken from the actual object rather than from the interface. It is
				// kept as a global reference because the local one is valid only for the current
				// JNI frame, and Dispose releases it.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			public static global::Xamarin.Exoplayer.DefaultLoadControl.IEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.DefaultLoadControl.IEventListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// A handle whose object does not implement the Java interface is rejected with
				// InvalidCastException before the base constructor takes ownership of it.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer.DefaultLoadControl.EventListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing the field after deletion keeps a repeated Dispose from deleting the same
				// global reference twice.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (IEventListenerInvoker); }
			}

			static Delegate GetOnLoadingChanged_ZHandler ()
			{
				// The delegate is created on the first request and reused for every later one.
				if (cb_onLoadingChanged_Z == null)
					cb_onLoadingChanged_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnLoadingChanged_Z);
				return cb_onLoadingChanged_Z;
			}

			static void n_OnLoadingChanged_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				// DoNotTransfer leaves the incoming reference with the JNI caller, so the wrapper
				// does not release it.
				global::Xamarin.Exoplayer.DefaultLoadControl.IEventListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.DefaultLoadControl.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnLoadingChanged (p0);
			}

			public unsafe void OnLoadingChanged (bool p0)
			{
				// The method ID is looked up on the first call and cached in the instance field
				// for later calls.
				if (id_onLoadingChanged_Z == IntPtr.Zero)
					id_onLoadingChanged_Z = JNIEnv.GetMethodID (class_ref, "onLoadingChanged", "(Z)V");
				JNIEnv.CallVoidMethod (Handle, id_onLoadingChanged_Z, new JValue (p0));
			}
		}

		public class EventEventArgs : EventArgs
		{
			bool p0;

			public EventEventArgs (bool p0)
			{
				this.p0 = p0;
			}
			public bool P0 {
				get { return p0; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/google/android/exoplayer/DefaultLoadControl_EventListenerImplementor")]
		internal sealed class IEventListenerImplementor : global::Java.Lang.Object, global::Xamarin.Exoplayer.DefaultLoadControl.IEventListener
		{

			object sender;

			public IEventListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/google/android/exoplayer/DefaultLoadControl_EventListenerImplementor", "()V"),
					global::Android.Runtime.JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			#pragma warning disable 0649
			public EventHandler<EventEventArgs> Handler;
			#pragma warning restore 0649

			public void OnLoadingChanged (bool p0)
			{
				// Reading the field once means the null check and the call use the same delegate,
				// even if Handler is reassigned in between.
				var h = Handler;
				if (h != null)
					h (sender, new EventEventArgs (p0));
				return;
			}

			internal static bool __IsEmpty (IEventListenerImplementor value)
			{
				// Returns true when no handler is attached.
				return value.Handler == null;
			}
		}

	}
}
