// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.audio.AudioCapabilitiesReceiver
// (the video renderer that can't be had here). On a phone it listens for HDMI audio being plugged
// in; this host has no HDMI output, so its listener is never told of a change.
using Android.Content;
using Android.Runtime;

namespace Xamarin.Exoplayer.Audio
{
	public sealed class AudioCapabilitiesReceiver : Java.Lang.Object
	{
		public interface IListener : IJavaObject
		{
			void OnAudioCapabilitiesChanged (AudioCapabilities audioCapabilities);
		}

		public AudioCapabilitiesReceiver (Context context, IListener listener)
		{
		}

		public void Register ()
		{
		}

		public void Unregister ()
		{
		}
	}
}
