/*
 * Binds the Java class com.google.android.exoplayer.chunk.DataChunk to C# through JNI, so managed
 * code can drive a Java chunk load and Java code can call back into managed overrides.
 * Managed-to-Java calls resolve a method ID once, cache it in a static field and then invoke it on
 * Handle. Java-to-managed calls go through the handler methods named in each Register attribute;
 * each handler caches a delegate that finds the managed wrapper for the Java object and forwards
 * the call. Subclasses must implement Consume, which Java calls with the loaded bytes.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Chunk {
	[global::Android.Runtime.Register("com/google/android/exoplayer/chunk/DataChunk", DoNotGenerateAcw=true)]
	public abstract class DataChunk : global::Xamarin.Exoplayer.Chunk.Chunk {
		/// <summary>
		/// Filled on the first read of class_ref, so later reads reuse the found class instead of
		/// searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_Lcom_google_android_exoplayer_upstream_DataSource_Lcom_google_android_exoplayer_upstream_DataSpec_IILcom_google_android_exoplayer_chunk_Format_arrayB;
		static IntPtr id_isLoadCanceled;
		static Delegate cb_bytesLoaded;
		
		/// <summary>
		/// The third Register argument names the handler that Java uses to call this managed
		/// override.
		/// </summary>
		[global::Android.Runtime.Register ("consume", "([BI)V", "GetConsume_arrayBIHandler")]
		protected abstract void Consume (byte[] p0, int p1);
		
		/// <summary>
		/// Wraps an existing Java object; transfer tells the runtime whether this wrapper takes
		/// over the given reference.
		/// </summary>
		protected DataChunk (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
		
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/chunk/DataChunk", ref java_class_handle);
			}
		}
		
		protected override IntPtr ThresholdClass { get { return class_ref; } }
		
		protected override global::System.Type ThresholdType { get { return typeof (DataChunk); } }
		
		/// <summary>
		/// Sealed, so this always calls the Java implementation and subclasses cannot change it.
		/// </summary>
		public sealed override bool IsLoadCanceled {
			[Register ("isLoadCanceled", "()Z", "")]
			get {
				// A zero ID means the method has not been looked up yet; the lookup then runs once
				// and is cached.
				if (id_isLoadCanceled == IntPtr.Zero)
					id_isLoadCanceled = JNIEnv.GetMethodID (class_ref, "isLoadCanceled", "()Z");
				try {
					return JNIEnv.CallBooleanMethod  (Handle, id_isLoadCanceled);
				} finally {
				}
			}
		}
		
		static Delegate GetBytesLoadedHandler ()
		{
			if (cb_bytesLoaded == null)
				cb_bytesLoaded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_BytesLoaded);
			return cb_bytesLoaded;
		}
		
		static long n_BytesLoaded (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the Java caller, so the
			// wrapper must not release it.
			global::Xamarin.Exoplayer.Chunk.DataChunk __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.DataChunk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BytesLoaded ();
		}
		
		[Register ("bytesLoaded", "()J", "GetBytesLoadedHandler")]
		public override long BytesLoaded ()
		{
			if (id_bytesLoaded == IntPtr.Zero)
				id_bytesLoaded = JNIEnv.GetMethodID (class_ref, "bytesLoaded", "()J");
			try {
				// An exact DataChunk type uses a normal virtual call; for a subclass, a nonvirtual
				// call on ThresholdClass runs the Java DataChunk code instead of dispatching back
				// into the managed override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod  (Handle, id_bytesLoaded);
				else
					return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "bytesLoaded", "()J"));
			} finally {
			}
		}
		
		static IntPtr id_bytesLoaded;
		static IntPtr id_cancelLoad;
		
		[global::Android.Runtime.Register ("cancelLoad", "()V", "")]
		public sealed override void CancelLoad ()
		{
			if (id_cancelLoad == IntPtr.Zero)
				id_cancelLoad = JNIEnv.GetMethodID (class_ref, "cancelLoad", "()V");
			try {
				JNIEnv.CallVoidMethod  (Handle, id_cancelLoad);
			} finally {
			}
		}
		
		static Delegate cb_consume_arrayBI;
		
		static Delegate GetConsume_arrayBIHandler ()
		{
			if (cb_consume_arrayBI == null)
				cb_consume_arrayBI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_Consume_arrayBI);
			return cb_consume_arrayBI;
		}
		
		static void n_Consume_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Xamarin.Exoplayer.Chunk.DataChunk __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.DataChunk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java array into a new managed array, which Consume then receives.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.Consume (p0, p1);
			// Writes any changes Consume made back into the Java array so the Java caller sees
			// them; skipped when no array was passed.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
		
		static Delegate GetGetDataHolderHandler ()
		{
			if (cb_getDataHolder == null)
				cb_getDataHolder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDataHolder);
			return cb_getDataHolder;
		}
		
		static IntPtr n_GetDataHolder (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Exoplayer.Chunk.DataChunk __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Chunk.DataChunk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is copied into a new Java byte array, whose reference is returned
			// to Java.
			return JNIEnv.NewArray (__this.GetDataHolder ());
		}
		
		static Delegate cb_getDataHolder;
		
		static IntPtr id_getDataHolder;
		
		[Register ("getDataHolder", "()[B", "GetGetDataHolderHandler")]
		public virtual byte[] GetDataHolder ()
		{
			if (id_getDataHolder == IntPtr.Zero)
				id_getDataHolder = JNIEnv.GetMethodID (class_ref, "getDataHolder", "()[B");
			try {
				if (GetType () == ThresholdType)
					return (byte[])JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getDataHolder), JniHandleOwnership.TransferLocalRef, typeof (byte));
				else
					return (byte[])JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDataHolder", "()[B")), JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}
		
		static IntPtr id_load;
		
		[global::Android.Runtime.Register ("load", "()V", "")]
		public sealed override void Load ()
		{
			if (id_load == IntPtr.Zero)
				id_load = JNIEnv.GetMethodID (class_ref, "load", "()V");
			try {
				// Runs the Java load; cancellation state is read later through IsLoadCanceled.
				JNIEnv.CallVoidMethod  (Handle, id_load);
			} finally {
			}
		}
		
	}
}
