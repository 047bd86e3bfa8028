// Stand-in for the ExoPlayer 1.x player (com.google.android.exoplayer.ExoPlayerImpl) that
// ExoPlayer.Factory.NewInstance returns; the video renderer can't be had here.
// Nothing is decoded: the player keeps the state its users read (play-when-ready, the playback
// state from idle through preparing to ready, position, duration) and tells its listeners of each
// change on the thread that created it (its SynchronizationContext, else at once), as ExoPlayer
// does through its event handler. While ready and playing, the position follows the clock; the
// duration is the longest that the sample sources under the renderers know (see SampleSources),
// and playing to it ends the player. A seek after the end makes it ready again.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Android.OS;

namespace Xamarin.Exoplayer
{
	sealed class ExoPlayerImpl : Java.Lang.Object, IExoPlayer
	{
		readonly SynchronizationContext eventContext = SynchronizationContext.Current;
		readonly List<IExoPlayerListener> listeners = new List<IExoPlayerListener> ();
		readonly bool[] rendererEnabledFlags;
		readonly Stopwatch playClock = new Stopwatch ();
		TrackRenderer[] renderers;
		Timer endTimer;
		long positionMs;
		long durationMs = ExoPlayer.UnknownTime;
		bool playWhenReady;
		int playbackState = ExoPlayer.StateIdle;
		int pendingPlayWhenReadyAcks;
		bool released;

		public ExoPlayerImpl (int rendererCount)
		{
			rendererEnabledFlags = new bool [rendererCount];
			for (int i = 0; i < rendererCount; i++)
				rendererEnabledFlags [i] = true;
		}

		public int BufferedPercentage {
			get { return 0; }
		}

		public long BufferedPosition {
			get { return ExoPlayer.UnknownTime; }
		}

		public long CurrentPosition {
			get {
				long position = positionMs + playClock.ElapsedMilliseconds;
				return durationMs == ExoPlayer.UnknownTime ? position : Math.Min (position, durationMs);
			}
		}

		public long Duration {
			get { return durationMs; }
		}

		public bool IsPlayWhenReadyCommitted {
			get { return pendingPlayWhenReadyAcks == 0; }
		}

		public bool PlayWhenReady {
			get { return playWhenReady; }
			set {
				if (playWhenReady == value)
					return;
				playWhenReady = value;
				UpdateClock ();
				pendingPlayWhenReadyAcks++;
				foreach (var listener in listeners.ToArray ())
					listener.OnPlayerStateChanged (value, playbackState);
				Post (() => {
					if (--pendingPlayWhenReadyAcks == 0)
						foreach (var listener in listeners.ToArray ())
							listener.OnPlayWhenReadyCommitted ();
				});
			}
		}

		public Looper PlaybackLooper {
			get { return Looper.MainLooper; }
		}

		public int PlaybackState {
			get { return playbackState; }
		}

		public void AddListener (IExoPlayerListener p0)
		{
			listeners.Add (p0);
		}

		public void RemoveListener (IExoPlayerListener p0)
		{
			listeners.Remove (p0);
		}

		public void Prepare (params TrackRenderer[] p0)
		{
			renderers = p0;
			var sources = SampleSources.Take ();
			durationMs = ExoPlayer.UnknownTime;
			Post (() => SetState (ExoPlayer.StatePreparing));
			Post (() => {
				var known = sources.Select (durationUs => durationUs ()).Where (us => us >= 0).ToList ();
				durationMs = known.Count == 0 ? ExoPlayer.UnknownTime : known.Max () / 1000;
				SetState (ExoPlayer.StateReady);
			});
		}

		public void SeekTo (long p0)
		{
			positionMs = p0;
			if (playClock.IsRunning)
				playClock.Restart ();
			ScheduleEnd ();
			if (playbackState == ExoPlayer.StateEnded)
				Post (() => SetState (ExoPlayer.StateReady));
		}

		public void Stop ()
		{
			Post (() => SetState (ExoPlayer.StateIdle));
		}

		public void Release ()
		{
			released = true;
			playbackState = ExoPlayer.StateIdle;
			UpdateClock ();
		}

		// Messages go to the component (a renderer) as ExoPlayer hands them on; both forms are
		// delivered before they return.
		public void SendMessage (IExoPlayerExoPlayerComponent p0, int p1, Java.Lang.Object p2)
		{
			p0.HandleMessage (p1, p2);
		}

		public void BlockingSendMessage (IExoPlayerExoPlayerComponent p0, int p1, Java.Lang.Object p2)
		{
			p0.HandleMessage (p1, p2);
		}

		public bool GetRendererEnabled (int p0)
		{
			return rendererEnabledFlags [p0];
		}

		public void SetRendererEnabled (int p0, bool p1)
		{
			rendererEnabledFlags [p0] = p1;
		}

		// A slot filled with the dummy renderer has no media.
		public bool GetRendererHasMedia (int p0)
		{
			return renderers != null && !(renderers [p0] is DummyTrackRenderer);
		}

		void SetState (int state)
		{
			if (playbackState == state)
				return;
			playbackState = state;
			UpdateClock ();
			foreach (var listener in listeners.ToArray ())
				listener.OnPlayerStateChanged (playWhenReady, state);
		}

		// The clock runs only while the player is ready and meant to play.
		void UpdateClock ()
		{
			bool playing = playWhenReady && playbackState == ExoPlayer.StateReady;
			if (playing && !playClock.IsRunning) {
				playClock.Restart ();
			} else if (!playing && playClock.IsRunning) {
				positionMs += playClock.ElapsedMilliseconds;
				playClock.Reset ();
			}
			ScheduleEnd ();
		}

		// While the clock runs over a known duration, the end is due when the position reaches it.
		void ScheduleEnd ()
		{
			endTimer?.Dispose ();
			endTimer = null;
			if (playClock.IsRunning && durationMs != ExoPlayer.UnknownTime)
				endTimer = new Timer (_ => Post (End), null, Math.Max (0, durationMs - CurrentPosition), Timeout.Infinite);
		}

		void End ()
		{
			if (!playClock.IsRunning)
				return;
			if (CurrentPosition < durationMs)
				ScheduleEnd ();
			else
				SetState (ExoPlayer.StateEnded);
		}

		void Post (Action action)
		{
			Action run = () => {
				if (!released)
					action ();
			};
			if (eventContext == null)
				run ();
			else
				eventContext.Post (_ => run (), null);
		}
	}

	// The stand-in sample sources that the renderers handed to Prepare read from. The renderers are
	// peers of Java classes that keep nothing here, so each source notes itself (how to learn its
	// duration in microseconds, negative when unknown) on the thread that makes it, and the next
	// Prepare on that thread takes them: a renderer builder makes its sources, the renderers over
	// them and prepares the player in one go.
	static class SampleSources
	{
		[ThreadStatic]
		static List<Func<long>> made;

		internal static void Made (Func<long> durationUs)
		{
			(made = made ?? new List<Func<long>> ()).Add (durationUs);
		}

		internal static Func<long>[] Take ()
		{
			var taken = made == null ? new Func<long>[0] : made.ToArray ();
			made = null;
			return taken;
		}
	}
}
