// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.drm.StreamingDrmSessionManager
// (the video renderer that can't be had here): its EventListener. There is no DRM here.
using Android.Runtime;

namespace Xamarin.Exoplayer.Drm
{
	public sealed class StreamingDrmSessionManager : Java.Lang.Object
	{
		public interface IEventListener : IJavaObject
		{
			void OnDrmSessionManagerError (Java.Lang.Exception e);
		}
	}
}
