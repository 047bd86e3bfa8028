/*
 * Shows a web page in a full-page WebView. When the page disappears, it blanks the source and
 * releases the view, but only the first time.
 */
using Xamarin.Forms;

namespace NorneRix.App
{
	public class AboutPage : ContentPage
	{
		WebView web;
		public AboutPage ()
		{
			Title = "About";
			this.web = new WebView();
			web.Source = "http://www.product-site.example";
			this.Content = web;
		}
		
		protected override void OnDisappearing ()
		{
			if (web == null)
				return;
			web.Unfocus();
			web.Source = string.Empty;
			web = null;
		}
	}
}
