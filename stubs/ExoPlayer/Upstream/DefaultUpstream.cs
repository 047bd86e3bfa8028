// Stand-in for the ExoPlayer 1.x library's upstream defaults (com.google.android.exoplayer.upstream:
// DefaultAllocator, DefaultBandwidthMeter, DefaultUriDataSource), the video renderer that can't be
// had here. The renderers that would read media through them are peers of Java classes with no
// JVM behind them, so no media is read: the data source opens nothing and is at its end at once,
// and the bandwidth meter, never told of a transfer, has no estimate.
using Android.Content;
using Android.OS;

namespace Xamarin.Exoplayer.Upstream
{
	public sealed class DefaultAllocator : Java.Lang.Object, IAllocator
	{
		public DefaultAllocator (int individualAllocationSize)
		{
		}
	}

	public sealed class DefaultBandwidthMeter : Java.Lang.Object, IBandwidthMeter
	{
		public const long NoEstimate = -1;

		public DefaultBandwidthMeter (Handler eventHandler, IBandwidthMeterEventListener eventListener)
		{
		}

		public long BitrateEstimate {
			get { return NoEstimate; }
		}

		public void OnTransferStart ()
		{
		}

		public void OnBytesTransferred (int p0)
		{
		}

		public void OnTransferEnd ()
		{
		}
	}

	public sealed class DefaultUriDataSource : Java.Lang.Object, IUriDataSource
	{
		const int ResultEndOfInput = -1;

		public DefaultUriDataSource (Context context, ITransferListener listener, string userAgent)
		{
		}

		public string Uri {
			get { return null; }
		}

		public long Open (DataSpec p0)
		{
			return 0;
		}

		public int Read (byte[] p0, int p1, int p2)
		{
			return ResultEndOfInput;
		}

		public void Close ()
		{
		}
	}
}
