// Stands in for Mono.Android's Android.Webkit.WebView and WebViewClient (android.webkit): a view that
// shows web pages. Nothing is fetched here; LoadUrl asks the client whether it takes the URL over
// and otherwise keeps it as the page shown.
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.Webkit
{
	[Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
	public class WebView : AbsoluteLayout
	{
		WebViewClient client;

		public WebView (Context context) : base (context)
		{
		}

		public string Url { get; private set; }

		public void SetWebViewClient (WebViewClient client)
		{
			this.client = client;
		}

		public void LoadUrl (string url)
		{
			if (client != null && client.ShouldOverrideUrlLoading (this, url))
				return;
			Url = url;
		}
	}

	[Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
	public class WebViewClient : Java.Lang.Object
	{
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url)
		{
			return false;
		}
	}
}
