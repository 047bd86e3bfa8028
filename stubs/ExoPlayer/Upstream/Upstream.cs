// Stand-in for the ExoPlayer 1.x library (com.google.android.exoplayer.upstream), the video renderer
// that can't be had here: DataSpec (the URI a data source opens), the Allocator interface and
// UriLoadable with its Parser interface.
using Android.Runtime;

namespace Xamarin.Exoplayer.Upstream
{
	public sealed class DataSpec : Java.Lang.Object
	{
		public DataSpec (Android.Net.Uri uri)
		{
			Uri = uri;
		}

		public Android.Net.Uri Uri { get; private set; }
	}

	public interface IAllocator : IJavaObject
	{
	}

	public sealed class UriLoadable : Java.Lang.Object
	{
		// Turns a loaded stream into the object it holds.
		public interface IParser : IJavaObject
		{
			Java.Lang.Object Parse (string p0, System.IO.Stream p1);
		}
	}
}
