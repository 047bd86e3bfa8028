// Stand-in for the ExoPlayer 1.x player (com.google.android.exoplayer.ExoPlayerImpl) that
// ExoPlayer.Factory.NewInstance returns; the video renderer can't be had here.
// Nothing is decoded: the player keeps the state its users read (play-when-ready, the playback
// state from idle through preparing to ready, position, duration) and tells its listeners of each
// change on the thread that created it (its SynchronizationContext, else at once), as ExoPlayer
// does through its event handler. While ready and playing, the position follows the clock.
// The renderers handed to Prepare are peers of Java classes and tell nothing about the media
// here, so the duration stays unknown.
using System;
using System.Collections.Generic;
using System.Diagnostics;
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
		long positionMs;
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
			get { return positionMs + playClock.ElapsedMilliseconds; }
		}

		public long Duration {
			get { return ExoPlayer.UnknownTime; }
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
			Post (() => SetState (ExoPlayer.StatePreparing));
			Post (() => SetState (ExoPlayer.StateReady));
		}

		public void SeekTo (long p0)
		{
			positionMs = p0;
			if (playClock.IsRunning)
				playClock.Restart ();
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
}
