// Stands in for Mono.Android's Android.OS.Looper (android.os.Looper): the message loop of a thread.
// The host has one, the main looper: a queue of callbacks, each due at a time, run one at a time on
// the thread that pumps it (the main thread). Its SynchronizationContext (Application's
// SynchronizationContext in Xamarin) posts to the queue and is installed on that thread, so `await`
// continuations and TaskScheduler.FromCurrentSynchronizationContext() run on the main thread.
// Whoever plays the phone pumps it: RunUntil() or RunUntilIdle().
// An exception thrown by a callback comes out of the pumping call, as an uncaught one would stop
// the app on Android.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Looper", DoNotGenerateAcw = true)]
	public sealed class Looper : Java.Lang.Object
	{
		static readonly Looper mainLooper = new Looper ();
		static readonly Stopwatch clock = Stopwatch.StartNew ();

		sealed class Entry
		{
			public long Due, Seq, Delay;
			public object Owner, Token;
			public Action Callback;
			// The callback that was running on the main thread when this one was posted; whether
			// this one is a timer's scheduled work (see RunUntilIdle).
			public Entry Cause;
			public bool Scheduled;
		}

		// Sorted by due time, then by posting order.
		readonly List<Entry> queue = new List<Entry> ();
		readonly LooperSynchronizationContext context;
		long seq;
		Thread thread;
		Entry running;

		Looper ()
		{
			context = new LooperSynchronizationContext (this);
		}

		public static Looper MainLooper {
			get { return mainLooper; }
		}

		// The looper of the calling thread: the main looper on the main thread, else none.
		public static Looper MyLooper ()
		{
			return mainLooper.IsCurrentThread ? mainLooper : null;
		}

		// Makes the calling thread the main thread: the one that pumps the main looper.
		public static void PrepareMainLooper ()
		{
			mainLooper.thread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext (mainLooper.context);
		}

		public bool IsCurrentThread {
			get { return thread == Thread.CurrentThread; }
		}

		public SynchronizationContext SynchronizationContext {
			get { return context; }
		}

		internal static long UptimeMillis {
			get { return clock.ElapsedMilliseconds; }
		}

		internal void Post (object owner, object token, Action callback, long delayMillis)
		{
			lock (queue) {
				var entry = new Entry { Due = UptimeMillis + Math.Max (0, delayMillis), Seq = seq++, Delay = Math.Max (0, delayMillis), Owner = owner, Token = token, Callback = callback,
					Cause = Thread.CurrentThread == thread ? running : null };
				int i = queue.Count;
				while (i > 0 && queue [i - 1].Due > entry.Due)
					i--;
				queue.Insert (i, entry);
				Monitor.PulseAll (queue);
			}
		}

		internal void Post (Action callback)
		{
			Post (null, null, callback, 0);
		}

		// Drops the callbacks not yet run that this owner posted with this token.
		internal void Remove (object owner, object token)
		{
			lock (queue)
				queue.RemoveAll (e => e.Owner == owner && e.Token == token);
		}

		// The first callback that is due, taken off the queue; or none, after waiting up to waitMillis
		// for one to become due.
		Entry Next (int waitMillis)
		{
			lock (queue) {
				var until = UptimeMillis + waitMillis;
				while (true) {
					var now = UptimeMillis;
					if (queue.Count > 0 && queue [0].Due <= now) {
						var entry = queue [0];
						queue.RemoveAt (0);
						return entry;
					}
					if (now >= until)
						return null;
					var wait = until - now;
					if (queue.Count > 0)
						wait = Math.Min (wait, queue [0].Due - now);
					Monitor.Wait (queue, (int) Math.Min (wait, int.MaxValue));
				}
			}
		}

		void Run (Entry entry)
		{
			var outer = running;
			entry.Cause = null;
			running = entry;
			try {
				entry.Callback ();
			} finally {
				running = outer;
			}
		}

		// The thread that pumps is the main thread, with the looper's context current.
		void Bind ()
		{
			if (!IsCurrentThread || SynchronizationContext.Current != context)
				PrepareMainLooper ();
		}

		// Pumps, waiting for callbacks as they come due, until the condition holds (checked after each
		// callback) or the time is up. Returns whether the condition holds.
		public bool RunUntil (Func<bool> condition, TimeSpan timeout)
		{
			Bind ();
			var end = UptimeMillis + (long) timeout.TotalMilliseconds;
			while (!condition ()) {
				var left = end - UptimeMillis;
				if (left <= 0)
					return false;
				var entry = Next ((int) Math.Min (left, int.MaxValue));
				if (entry != null)
					Run (entry);
			}
			return true;
		}

		// Pumps until no callback has come due for the quiet time (work running elsewhere, such as a
		// request in flight, posts its continuation within it), or the time is up. A timer's tick (a
		// callback posted the quiet time or more ahead, or one that posts itself again, as a view
		// polling its player does) and what it posts while it runs are the app's scheduled work, not
		// work still under way: they run, but the quiet time goes on through them.
		public void RunUntilIdle (TimeSpan quiet, TimeSpan timeout)
		{
			Bind ();
			var quietMillis = (long) quiet.TotalMilliseconds;
			var end = UptimeMillis + (long) timeout.TotalMilliseconds;
			var idle = UptimeMillis + quietMillis;
			while (UptimeMillis < end) {
				var entry = Next ((int) Math.Max (0, Math.Min (idle, end) - UptimeMillis));
				if (entry == null)
					return;
				entry.Scheduled = entry.Delay >= quietMillis || (entry.Cause != null && (entry.Cause.Scheduled || Again (entry)));
				Run (entry);
				if (!entry.Scheduled)
					idle = UptimeMillis + quietMillis;
			}
		}

		// Whether the callback was posted by itself (the same handler's same runnable).
		static bool Again (Entry entry)
		{
			return entry.Owner != null && entry.Owner == entry.Cause.Owner && entry.Token == entry.Cause.Token;
		}

		sealed class LooperSynchronizationContext : SynchronizationContext
		{
			readonly Looper looper;

			public LooperSynchronizationContext (Looper looper)
			{
				this.looper = looper;
			}

			public override void Post (SendOrPostCallback d, object state)
			{
				looper.Post (() => d (state));
			}

			// On the main thread at once; from elsewhere, through the queue, waiting until it has run.
			public override void Send (SendOrPostCallback d, object state)
			{
				if (looper.IsCurrentThread) {
					d (state);
					return;
				}
				Exception error = null;
				using (var done = new ManualResetEventSlim ()) {
					looper.Post (() => {
						try {
							d (state);
						} catch (Exception e) {
							error = e;
						} finally {
							done.Set ();
						}
					});
					done.Wait ();
				}
				if (error != null)
					throw error;
			}

			public override SynchronizationContext CreateCopy ()
			{
				return this;
			}
		}
	}
}
