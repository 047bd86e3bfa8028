/*
 * Forwards the Chunk operations to a wrapped Java object through JNI. Each override fetches the
 * Java method ID on first use, caches it in a static field, and then calls that method on this
 * instance's Handle. There is no required call order; the Java object decides what each call does.
 */
using System;
using Android.Runtime;
using Xamarin.Exoplayer.Upstream;

namespace Xamarin.Exoplayer.Chunk
{
	[Register ("com/google/android/exoplayer/chunk/Chunk", DoNotGenerateAcw = true)]
	internal class ChunkInvoker:Chunk
	{
		/// <summary>
		/// These IDs are looked up against Chunk.class_ref and shared by all instances; a value of
		/// IntPtr.Zero means the lookup has not happened yet.
		/// </summary>
		static IntPtr id_bytesLoaded;
		static IntPtr id_isLoadCanceled;
		static IntPtr id_cancelLoad;
		static IntPtr id_load;

		public ChunkInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		protected override Type ThresholdType
		{
			get
			{
				return typeof (ChunkInvoker);
			}
		}

		[Register ("bytesLoaded", "()J", "GetBytesLoadedHandler")]
		public override long BytesLoaded ()
		{
			if (id_bytesLoaded == IntPtr.Zero)
				id_bytesLoaded = JNIEnv.GetMethodID (Chunk.class_ref, "bytesLoaded", "()J");
			// The "()J" signature means a Java long return, which JNIEnv.CallLongMethod hands back
			// as a C# long.
			return JNIEnv.CallLongMethod (Handle, id_bytesLoaded);
		}

		public override bool IsLoadCanceled
		{
			[Register ("isLoadCanceled", "()Z", "GetIsLoadCanceledHandler")]
			get
			{
				if (id_isLoadCanceled == IntPtr.Zero)
					id_isLoadCanceled = JNIEnv.GetMethodID (Chunk.class_ref, "isLoadCanceled", "()Z");
				// The "()Z" signature maps the Java boolean result to a C# bool.
				return JNIEnv.CallBooleanMethod (Handle, id_isLoadCanceled);
			}
		}

		[Register ("cancelLoad", "()V", "GetCancelLoadHandler")]
		public override void CancelLoad ()
		{
			if (id_cancelLoad == IntPtr.Zero)
				id_cancelLoad = JNIEnv.GetMethodID (Chunk.class_ref, "cancelLoad", "()V");
			JNIEnv.CallVoidMethod (Handle, id_cancelLoad);
		}

		[Register ("load", "()V", "GetLoadHandler")]
		public override void Load ()
		{
			if (id_load == IntPtr.Zero)
				id_load = JNIEnv.GetMethodID (Chunk.class_ref, "load", "()V");
			JNIEnv.CallVoidMethod (Handle, id_load);
		}
	}
}
