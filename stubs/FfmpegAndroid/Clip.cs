// Replaces the ffmpeg-android Clip: one media file an ffmpeg run reads or writes, with the video
// filter to apply when it is written.
namespace Org.Ffmpeg.Android
{
	public class Clip
	{
		public string Path { get; set; }

		// An ffmpeg filtergraph such as "scale=-1:480,crop=480:480"; null applies none.
		public string VideoFilter { get; set; }
	}
}
