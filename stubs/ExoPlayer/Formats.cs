// Stand-in for the ExoPlayer 1.x library (com.google.android.exoplayer), the video renderer that
// can't be had here: the media-description holders that the binding names in its signatures
// (MediaFormat, MediaFormatHolder, SampleHolder, CodecCounters, DecoderInfo) and the playback error.
// Nothing decodes media here, so they carry no values.
namespace Xamarin.Exoplayer
{
	public sealed class MediaFormat : Java.Lang.Object
	{
	}

	public sealed class MediaFormatHolder : Java.Lang.Object
	{
	}

	public sealed class SampleHolder : Java.Lang.Object
	{
	}

	public sealed class CodecCounters : Java.Lang.Object
	{
	}

	public sealed class DecoderInfo : Java.Lang.Object
	{
	}

	public sealed class ExoPlaybackException : Java.Lang.Exception
	{
	}
}
