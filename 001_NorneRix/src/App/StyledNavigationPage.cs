/*
 * A navigation page that applies the app's bar colors in both constructors and, while it is shown,
 * reports each pop or pop-to-root to NavigationHelper and logs a back transition for the current
 * page.
 */
using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class StyledNavigationPage : NavigationPage
	{
		public StyledNavigationPage ( Page root ) : base(root)
		{
			SetStyle ();
		}

		public StyledNavigationPage ()
		{
			SetStyle ();
		}

		void SetStyle ()
		{
			this.BarBackgroundColor = AppMasterStyle.NavigationBarBackgroundColor;
			this.BarTextColor = AppMasterStyle.NavigationBarTextColor;
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();

			// OnDisappearing removes these handlers, so repeated appearances never add them twice.
			this.Popped += HandlePopped;
			this.PoppedToRoot += HandlePopped;

		}
		protected override void OnDisappearing ()
		{
			this.Popped -= HandlePopped;
			this.PoppedToRoot -= HandlePopped;
			base.OnDisappearing ();
		}


		void HandlePopped (object sender, Xamarin.Forms.NavigationEventArgs e)
		{
			NavigationHelper.PagePopperEvent ();
			NavigationHelper.Log (Events.ScreenTransitionTypeBack, this.CurrentPage);
		}
	}
}
