// Stands in for Mono.Android's Android.OS.Handler (android.os.Handler) and its ICallback.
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

		public Handler ()
		{
			looper = Looper.MainLooper;
		}

		protected Handler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Looper Looper {
			get { return looper; }
		}
	}
}
