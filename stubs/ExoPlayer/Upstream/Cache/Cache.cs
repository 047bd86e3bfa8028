// Stand-in for the ExoPlayer 1.x library (com.google.android.exoplayer.upstream.cache), the video
// renderer that can't be had here: the Cache and Cache.Listener interfaces, named in binding signatures.
using Android.Runtime;

namespace Xamarin.Exoplayer.Upstream.Cache
{
	public interface ICache : IJavaObject
	{
	}

	public interface ICacheListener : IJavaObject
	{
	}
}
