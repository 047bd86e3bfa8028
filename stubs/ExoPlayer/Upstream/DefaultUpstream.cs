// Stand-in for the ExoPlayer 1.x library's upstream defaults (com.google.android.exoplayer.upstream:
// DefaultAllocator, DefaultBandwidthMeter, DefaultUriDataSource), the video renderer that can't be
// had here. The data source reads what its URI names: a file, or an http(s) resource (through
// System.Net.Http). The renderers that would read media through these are peers of Java classes
// with no JVM behind them, so only manifests are read; the bandwidth meter, never told of a
// transfer, has no estimate.
using System;
using System.IO;
using System.Net.Http;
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

		static readonly HttpClient client = new HttpClient ();

		readonly string userAgent;
		Stream stream;

		public DefaultUriDataSource (Context context, ITransferListener listener, string userAgent)
		{
			this.userAgent = userAgent;
		}

		public string Uri { get; private set; }

		// Opens the URI of the spec; the length is unknown (-1) for a response without one.
		public long Open (DataSpec p0)
		{
			Uri = p0.Uri.ToString ();
			var uri = new System.Uri (Uri);
			try {
				if (uri.IsFile) {
					stream = File.OpenRead (uri.LocalPath);
					return stream.Length;
				}
				var request = new HttpRequestMessage (HttpMethod.Get, uri);
				request.Headers.TryAddWithoutValidation ("User-Agent", userAgent);
				var response = client.Send (request, HttpCompletionOption.ResponseHeadersRead);
				if (!response.IsSuccessStatusCode)
					throw new Java.IO.IOException ("Response code: " + (int) response.StatusCode);
				stream = response.Content.ReadAsStream ();
				return response.Content.Headers.ContentLength ?? -1;
			} catch (Exception e) when (e is IOException || e is HttpRequestException || e is UnauthorizedAccessException) {
				throw new Java.IO.IOException (e.Message);
			}
		}

		public int Read (byte[] p0, int p1, int p2)
		{
			int count = stream.Read (p0, p1, p2);
			return count == 0 && p2 > 0 ? ResultEndOfInput : count;
		}

		public void Close ()
		{
			stream?.Dispose ();
			stream = null;
		}
	}
}
