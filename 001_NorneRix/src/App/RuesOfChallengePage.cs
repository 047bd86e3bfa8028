/*
 * A page whose whole content is a WebView loading the rules URL, converted implicitly into a URL
 * source.
 */
using Xamarin.Forms;
using XLabs.Forms.Controls;

namespace NorneRix.App
{
	public class RuesOfChallengePage : ContentPage
	{
		private WebView _web;
		
		public RuesOfChallengePage (string rulesUrl)
			: base()
		{
			this.Title = "Ruels of Challenge";
			
			_web = new WebView() { Source = (WebViewSource)rulesUrl };
			
			this.Content = _web;
		}
	}
}
