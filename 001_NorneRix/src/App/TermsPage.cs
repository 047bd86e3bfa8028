/*
 * Page that only sets its title and has no content.
 */
using Xamarin.Forms;
using XLabs;
using NorneRix.Framework;
using XLabs.Platform;

namespace NorneRix.App
{
	public class TermsPage : ContentPage
	{
		public TermsPage ()
		{   
			Title = "Terms";

		}
		
		
	}
}
