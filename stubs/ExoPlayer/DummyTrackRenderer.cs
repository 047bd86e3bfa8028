// Stand-in for the ExoPlayer 1.x library's com.google.android.exoplayer.DummyTrackRenderer (the
// video renderer that can't be had here): fills a renderer slot that has no media.
namespace Xamarin.Exoplayer
{
	public sealed class DummyTrackRenderer : TrackRenderer
	{
		protected override int DoPrepare (long p0)
		{
			return StateIgnore;
		}

		protected override void DoSomeWork (long p0, long p1)
		{
		}

		protected override long BufferedPositionUs {
			get { return EndOfTrackUs; }
		}

		protected override long DurationUs {
			get { return UnknownTimeUs; }
		}

		protected override bool IsEnded {
			get { return true; }
		}

		protected override bool IsReady {
			get { return true; }
		}

		protected override void MaybeThrowError ()
		{
		}

		protected override void SeekTo (long p0)
		{
		}
	}
}
