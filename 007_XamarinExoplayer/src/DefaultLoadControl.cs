/*
 * Wraps a Java load-control object so that C# code can call its methods through JNI. Each method
 * resolves its Java method ID against class_ref on first use, caches it in a static field, and
 * invokes it on the wrapped handle with its arguments packed as JValue. Instances come only from
 * existing Java handles through the internal constructor. The constants mirror the Java class's
 * static fields under their registered names.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer
{
	[global::Android.Runtime.Register ("com/google/android/exoplayer/DefaultLoadControl", DoNotGenerateAcw = true)]
	public sealed partial class DefaultLoadControl : global::Java.Lang.Object, global::Xamarin.Exoplayer.ILoadControl
	{
		/// <summary>
		/// Because these values are const, they are compiled into callers, so they must stay equal
		/// to the Java fields named in Register.
		/// </summary>
		[global::Android.Runtime.Register ("DEFAULT_HIGH_BUFFER_LOAD")]
		public const float DefaultHighBufferLoad = 0.8f;

		[global::Android.Runtime.Register ("DEFAULT_HIGH_WATERMARK_MS")]
		public const int DefaultHighWatermarkMs = 30000;

		[global::Android.Runtime.Register ("DEFAULT_LOW_BUFFER_LOAD")]
		public const float DefaultLowBufferLoad = 0.2f;

		[global::Android.Runtime.Register ("DEFAULT_LOW_WATERMARK_MS")]
		public const int DefaultLowWatermarkMs = 15000;

		internal static IntPtr java_class_handle;

		static IntPtr id_ctor_Lcom_google_android_exoplayer_upstream_Allocator_Landroid_os_Handler_Lcom_google_android_exoplayer_DefaultLoadControl_EventListener_IIFF;
		static IntPtr id_ctor_Lcom_google_android_exoplayer_upstream_Allocator_Landroid_os_Handler_Lcom_google_android_exoplayer_DefaultLoadControl_EventListener_;
		static IntPtr id_ctor_Lcom_google_android_exoplayer_upstream_Allocator_;
		static IntPtr id_getAllocator;
		static IntPtr id_register_Ljava_lang_Object_I;
		static IntPtr id_trimAllocator;
		static IntPtr id_unregister_Ljava_lang_Object_;
		static IntPtr id_update_Ljava_lang_Object_JJZ;

		/// <summary>
		/// Wraps an already created Java object, and transfer decides who owns the reference.
		/// </summary>
		internal DefaultLoadControl (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/google/android/exoplayer/DefaultLoadControl", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (DefaultLoadControl); }
		}

		public global::Xamarin.Exoplayer.Upstream.IAllocator Allocator {
			[global::Android.Runtime.Register ("getAllocator", "()Lcom/google/android/exoplayer/upstream/Allocator;", "GetGetAllocatorHandler")]
			get {
				if (id_getAllocator == IntPtr.Zero)
					id_getAllocator = JNIEnv.GetMethodID (class_ref, "getAllocator", "()Lcom/google/android/exoplayer/upstream/Allocator;");
				// TransferLocalRef hands the local reference returned by the call to the resulting
				// wrapper, which then owns it.
				return global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Upstream.IAllocator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAllocator), JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("trimAllocator", "()V", "")]
		public void TrimAllocator ()
		{
			if (id_trimAllocator == IntPtr.Zero)
				id_trimAllocator = JNIEnv.GetMethodID (class_ref, "trimAllocator", "()V");
			// The call passes no arguments and returns nothing, matching the ()V signature.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_trimAllocator);
		}

		[Register ("update", "(Ljava/lang/Object;JJZ)Z", "")]
		public unsafe bool Update (global::Java.Lang.Object p0, long p1, long p2, bool p3)
		{
			if (id_update_Ljava_lang_Object_JJZ == IntPtr.Zero)
				id_update_Ljava_lang_Object_JJZ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/lang/Object;JJZ)Z");
			// The signature (Ljava/lang/Object;JJZ)Z takes an object, two longs and a boolean and
			// returns a boolean, which is passed back unchanged.
			return JNIEnv.CallBooleanMethod (Handle, id_update_Ljava_lang_Object_JJZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
		}

		[Register ("unregister", "(Ljava/lang/Object;)V", "")]
		public unsafe void Unregister (global::Java.Lang.Object p0)
		{
			if (id_unregister_Ljava_lang_Object_ == IntPtr.Zero)
				id_unregister_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "unregister", "(Ljava/lang/Object;)V");
			// The object's JNI handle is sent as the single argument, and the Java method returns
			// nothing.
			JNIEnv.CallVoidMethod (Handle, id_unregister_Ljava_lang_Object_, new JValue (p0));
		}

		[Register ("register", "(Ljava/lang/Object;I)V", "")]
		public unsafe void Register (global::Java.Lang.Object p0, int p1)
		{
			if (id_register_Ljava_lang_Object_I == IntPtr.Zero)
				id_register_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "register", "(Ljava/lang/Object;I)V");
			// p1 is sent as a Java int alongside the object, matching the (Ljava/lang/Object;I)V
			// signature.
			JNIEnv.CallVoidMethod (Handle, id_register_Ljava_lang_Object_I, new JValue (p0), new JValue (p1));
		}
	}
}
