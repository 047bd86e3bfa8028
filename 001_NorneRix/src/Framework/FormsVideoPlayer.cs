/*
 * Defines a Xamarin.Forms video view whose Play property tracks one focused player: turning one on
 * stops the previously focused one if it is playing, and PageWillTransition stops the focused
 * player. Play is passed on to OnPlayStatusChange subscribers, or to NativePlayerPlay when there
 * are none. The PlayerWillStart through PlayerPlayedToEnd methods raise matching events, and all
 * but the first update IsPlaying on the VideoContent, which must be a CachedContent.
 */
using System;
using Xamarin.Forms;
using NorneRix.DataObjects;


using NorneRix.Proxies;
using System.IO;
using NorneRix.Communication;

namespace NorneRix.Framework
{
	public class FormsVideoPlayer : View
	{
        /// <summary>
        /// Held weakly, so the static slot does not keep a removed player alive.
        /// </summary>
        private static WeakReference<FormsVideoPlayer> FocusedVideo = new WeakReference<FormsVideoPlayer> (null);

		public static readonly BindableProperty PlayProperty =
			BindableProperty.Create<FormsVideoPlayer, bool>(p => p.Play, false,BindingMode.OneWay);

		public static readonly BindableProperty NativePlayerPlayProperty =
			BindableProperty.Create<FormsVideoPlayer, bool>(p => p.NativePlayerPlay, false, BindingMode.OneWay);


		public static readonly BindableProperty VideoContentProperty =
			BindableProperty.Create<FormsVideoPlayer, Content>(
                p => p.VideoContent, null, BindingMode.OneWay);

        public static void PageWillTransition()
        {
            FormsVideoPlayer player;
            if (FocusedVideo.TryGetTarget (out player)) {
                player.Play = false;
            }
        }

        public static void PageDidTransition()
        {
        }

		public bool Play
		{
			get {
				return (bool)GetValue(PlayProperty);
			}
			set {

                // The new value goes out before the equality check, so listeners or the native
                // flag see every assignment, even one that repeats the current value.
                EventHandler<bool> handler = OnPlayStatusChange;
                if (handler != null) {
                    handler(this,value);
                } else {
				    NativePlayerPlay = value;
                }
                if (value == Play)
                    return;
                // Only a start changes focus; the old focused player is stopped through its own
                // Play setter, which updates its content too.
                if (value){
                    FormsVideoPlayer player;
                    if (FocusedVideo.TryGetTarget (out player)) {
                        if (player != this && player.Play)
                            player.Play = false;
                    }
                    FocusedVideo.SetTarget (this);
                }
				SetValue(PlayProperty, value);
                // VideoContent must be a CachedContent here, since IsPlaying is set on the cast
                // result with no null check.
                var content = VideoContent as CachedContent;
                content.IsPlaying = value;
			}
		}

		public bool NativePlayerPlay
		{
			get {
				return (bool)GetValue(NativePlayerPlayProperty);
			}
			set {
                // Repeated values are ignored, so the native side sees a change only when the flag
                // flips.
                if (value == NativePlayerPlay)
                    return;
				SetValue(NativePlayerPlayProperty, value);
			}
		}

		public Content VideoContent
		{
			get {
				return (Content)GetValue(VideoContentProperty);
			}

			set
			{
				SetValue(VideoContentProperty, value);
			}
		}

		public event EventHandler<VideoRecorderEventArgs> OnPlayerWillStart;
		public event EventHandler<VideoRecorderEventArgs> OnPlayerDidStart;
		public event EventHandler<VideoRecorderEventArgs> OnPlayerProgress;
		public event EventHandler<VideoRecorderEventArgs> OnPlayerCompleted;
		public event EventHandler<bool> OnPlayStatusChange;

        public event EventHandler<VideoRecorderEventArgs> OnPlayerPlayedToEnd;

        public void PlayerWillStart()
		{
			if (OnPlayerWillStart != null) 
			{				
				OnPlayerWillStart (this, null);
			}
		}

		public void PlayerDidStart()
		{
            // Same precondition as Play: the content must be a CachedContent.
            var content = VideoContent as CachedContent;
            content.IsPlaying = true;
			if (OnPlayerDidStart != null) 
			{				
				OnPlayerDidStart (this, null);
			}
		}

		public void PlayerCompleted()
		{
            var content = VideoContent as CachedContent;
            content.IsPlaying = false;
			if (OnPlayerCompleted != null) 
			{				
				OnPlayerCompleted (this, null);
			}
		}

        /// <summary>
        /// Marks playback stopped as PlayerCompleted does, but raises the separate played-to-end
        /// event.
        /// </summary>
        public void PlayerPlayedToEnd()
        {
            var content = VideoContent as CachedContent;
            content.IsPlaying = false;
            if (OnPlayerPlayedToEnd != null)
            {
                OnPlayerPlayedToEnd(this, null);
            }
        }
	}
}
