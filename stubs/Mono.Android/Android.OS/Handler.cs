// Stands in for Mono.Android's Android.OS.Handler (android.os.Handler) and its ICallback: posts
// runnables to a looper's queue (the calling thread's looper, else the main one), now or after a
// delay, and takes back the ones not yet run.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Handler", DoNotGenerateAcw = true)]
	public class Handler : Java.Lang.Object
	{
		[Register ("android/os/Handler$Callback", "", "Android.OS.Handler/ICallbackInvoker")]
		public interface ICallback : IJavaObject
		{
			[Register ("handleMessage", "(Landroid/os/Message;)Z", "GetHandleMessage_Landroid_os_Message_Handler:Android.OS.Handler/ICallbackInvoker, Mono.Android")]
			bool HandleMessage (Message msg);
		}

		readonly Looper looper;

		public Handler () : this (Looper.MyLooper () ?? Looper.MainLooper)
		{
		}

		public Handler (Looper looper)
		{
			this.looper = looper;
		}

		protected Handler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Looper Looper {
			get { return looper; }
		}

		public bool Post (Java.Lang.IRunnable r)
		{
			return PostDelayed (r, 0);
		}

		public bool Post (Action action)
		{
			return PostDelayed (action, 0);
		}

		public bool PostDelayed (Java.Lang.IRunnable r, long delayMillis)
		{
			looper.Post (this, r, r.Run, delayMillis);
			return true;
		}

		public bool PostDelayed (Action action, long delayMillis)
		{
			looper.Post (this, action, action, delayMillis);
			return true;
		}

		public void RemoveCallbacks (Java.Lang.IRunnable r)
		{
			looper.Remove (this, r);
		}

		public void RemoveCallbacks (Action action)
		{
			looper.Remove (this, action);
		}
	}
}
