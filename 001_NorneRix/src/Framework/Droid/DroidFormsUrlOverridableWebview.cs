/*
 * Renders FormsUrlOverridableWebview on Android and intercepts navigation to one chosen URL. A
 * WebViewClient that holds the Forms element compares each URL the page tries to load against
 * OverridableUrl. On an exact match it runs OverrideAction and cancels the load; otherwise the web
 * view navigates normally.
 */
using Android.Graphics;
using Android.Net;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;

using Point = Android.Graphics.Point;
using NorneRix.Framework;
using NorneRix.Framework.Droid;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(FormsUrlOverridableWebview), typeof(DroidFormsUrlOverridableWebview))]
namespace NorneRix.Framework.Droid
{
	public class DroidFormsUrlOverridableWebview : WebViewRenderer
	{		
		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
		{
			base.OnElementChanged(e);
   
			// The client is installed only when there was no previous element, so it stays bound
			// to the element it was first created with.
			if (e.OldElement == null)
			{
				Control.SetWebViewClient(new MyCustomWebViewDelegate(Element as FormsUrlOverridableWebview));
			}
		}				
				
		private sealed class MyCustomWebViewDelegate : WebViewClient
        {
			private FormsUrlOverridableWebview _formsWebview;
			
			public MyCustomWebViewDelegate(FormsUrlOverridableWebview formsWebview)
			{
				_formsWebview = formsWebview;
			}
			public override bool ShouldOverrideUrlLoading (Android.Webkit.WebView view, string url)
			{
				// Plain string equality, so a URL that differs only in case, a trailing slash or
				// its query does not match.
				if (url == _formsWebview.OverridableUrl)
				{
					_formsWebview.OverrideAction();	
					return true;			
				}
				return false;
			}
        }
	}
}
