// Stands in for Mono.Android's Android.OS.Handler (android.os.Handler) and its ICallback: posts
// runnables to the message loop of the thread that made it (its SynchronizationContext; without
// one, they run on a timer thread).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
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
		readonly SynchronizationContext context = SynchronizationContext.Current;
		// The runnables posted and not yet run, each with the token that cancels it.
		readonly List<KeyValuePair<Java.Lang.IRunnable, CancellationTokenSource>> pending = new List<KeyValuePair<Java.Lang.IRunnable, CancellationTokenSource>> ();

		public Handler ()
		{
			looper = Looper.MainLooper;
		}

		protected Handler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Looper Looper {
			get { return looper; }
		}

		public bool PostDelayed (Java.Lang.IRunnable r, long delayMillis)
		{
			var cancel = new CancellationTokenSource ();
			var entry = new KeyValuePair<Java.Lang.IRunnable, CancellationTokenSource> (r, cancel);
			lock (pending)
				pending.Add (entry);
			Task.Delay (TimeSpan.FromMilliseconds (Math.Max (0, delayMillis)), cancel.Token).ContinueWith (_ => {
				if (context == null)
					Run (entry);
				else
					context.Post (__ => Run (entry), null);
			}, TaskContinuationOptions.OnlyOnRanToCompletion);
			return true;
		}

		void Run (KeyValuePair<Java.Lang.IRunnable, CancellationTokenSource> entry)
		{
			lock (pending)
				if (!pending.Remove (entry))
					return;
			entry.Key.Run ();
		}

		public void RemoveCallbacks (Java.Lang.IRunnable r)
		{
			lock (pending) {
				foreach (var entry in pending.FindAll (e => e.Key == r))
					entry.Value.Cancel ();
				pending.RemoveAll (e => e.Key == r);
			}
		}
	}
}
