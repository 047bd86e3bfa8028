using System;
using System.Diagnostics;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// Runs Value from 0 to 1 over Length milliseconds on the main thread's timer, raising
	/// ValueUpdated on every frame and Finished once Value reaches 1. Pause keeps the elapsed time,
	/// so Start resumes where it stopped.
	/// </summary>
	public class AVTweener
	{
		readonly uint length;
		readonly Stopwatch watch = new Stopwatch();
		int run;
		bool running;

		public AVTweener(uint length)
		{
			this.length = length;
		}

		public string Handle { get; set; }

		public double Value { get; private set; }

		public event EventHandler ValueUpdated;

		public event EventHandler Finished;

		public void StartFromBegining()
		{
			Pause();
			watch.Reset();
			Value = 0;
			Start();
		}

		public void Start()
		{
			if (running)
				return;
			running = true;
			watch.Start();
			// A timer belongs to one run; a Pause or restart ends it at its next tick.
			var thisRun = ++run;
			Device.StartTimer(TimeSpan.FromMilliseconds(16), () => {
				if (thisRun != run)
					return false;
				Value = length == 0 ? 1.0 : Math.Min(1.0, watch.ElapsedMilliseconds / (double)length);
				var valueUpdated = ValueUpdated;
				if (valueUpdated != null)
					valueUpdated(this, EventArgs.Empty);
				if (Value < 1.0)
					return true;
				Pause();
				var finished = Finished;
				if (finished != null)
					finished(this, EventArgs.Empty);
				return false;
			});
		}

		public void Pause()
		{
			running = false;
			watch.Stop();
			run++;
		}

		/// <summary>
		/// Ends the run at its end value and raises Finished.
		/// </summary>
		public void Stop()
		{
			Pause();
			Value = 1.0;
			var handler = Finished;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
