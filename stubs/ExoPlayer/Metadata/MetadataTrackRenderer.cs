// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.metadata.MetadataTrackRenderer
// (the video renderer that can't be had here): its MetadataRenderer, told of each timed metadata item.
using Android.Runtime;

namespace Xamarin.Exoplayer.Metadata
{
	public sealed class MetadataTrackRenderer : Java.Lang.Object
	{
		public interface IMetadataRenderer : IJavaObject
		{
			void OnMetadata (Java.Lang.Object p0);
		}
	}
}
