// Stand-in for the ExoPlayer 1.x library (com.google.android.exoplayer.util), the video renderer
// that can't be had here: ParsableByteArray and ManifestFetcher.RedirectingManifest, named in binding signatures.
using Android.Runtime;

namespace Xamarin.Exoplayer.Util
{
	public sealed class ParsableByteArray : Java.Lang.Object
	{
	}

	public sealed class ManifestFetcher : Java.Lang.Object
	{
		// A manifest that may name the address to load it from next time.
		public interface IRedirectingManifest : IJavaObject
		{
		}
	}
}
