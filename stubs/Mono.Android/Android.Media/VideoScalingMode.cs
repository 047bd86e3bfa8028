// Stands in for Mono.Android's Android.Media.VideoScalingMode (MediaCodec's VIDEO_SCALING_MODE_* values).
namespace Android.Media
{
	public enum VideoScalingMode
	{
		ScaleToFit = 1,
		ScaleToFitWithCropping = 2,
	}
}
