// Stands in for Mono.Android's Java.Net.URL (java.net.URL): an address whose connection is opened
// by its scheme; http and https give an HttpURLConnection.
using Android.Runtime;

namespace Java.Net
{
	[Register ("java/net/URL", DoNotGenerateAcw = true)]
	public sealed class URL : Java.Lang.Object
	{
		readonly System.Uri uri;

		public URL (string spec)
		{
			if (!System.Uri.TryCreate (spec, System.UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
				throw new MalformedURLException (spec);
		}

		public URLConnection OpenConnection ()
		{
			return new HttpURLConnection (uri);
		}
	}

	[Register ("java/net/MalformedURLException", DoNotGenerateAcw = true)]
	public class MalformedURLException : Java.IO.IOException
	{
		public MalformedURLException (string message) : base (message)
		{
		}
	}
}
