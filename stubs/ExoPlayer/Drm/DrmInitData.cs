// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.drm.DrmInitData (the video
// renderer that can't be had here), named in binding signatures. There is no DRM here.
namespace Xamarin.Exoplayer.Drm
{
	public abstract class DrmInitData : Java.Lang.Object
	{
	}
}
