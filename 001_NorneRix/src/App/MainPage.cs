/*
 * Hosts the app's master-detail shell: the constructor builds a menu page bound to a static
 * MenuViewModel, starts an inbox check and shows a first detail page chosen from a PageId.
 * PageForPageId maps ids to pages, and SetDetailPage either pushes a page onto the current
 * detail's navigation stack or swaps in a new navigation page. The static Instance and
 * menuViewModel are shared, so SetBadge and the inbox check can be called from anywhere but reach
 * the menu only after the PageId constructor has run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using NorneRix.Communication;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Proxies;

namespace NorneRix.App
{
	public class MainPage : MasterDetailPage
	{
		MenuPage master;
		public static MenuViewModel menuViewModel;

		public MainPage(PageId initialPage)
		{
            Instance = this;

			InitialPage = initialPage;

			menuViewModel = new MenuViewModel();

			// Arguments go iOS, Android, WinPhone, Default: Android gets a menu page without an
			// icon, while iOS (null) and other platforms fall through to the default action that
			// sets the profile menu icon.
			Device.OnPlatform (
				null,
				() => {
					master = new MenuPage(this)
					{ 
						Title = "Master Page",
						Icon = null,
						BindingContext = menuViewModel
					};
				}, 
				null,
				() => { 
					master = new MenuPage(this)
					{ 
						Title = "Master Page",
						Icon = (FileImageSource)ResourceHelper.GetImageName("profile", "profile_menu_icon", ".png"),
						BindingContext = menuViewModel
					};

				});


			Master = master;

            IsPresentedChanged += HandleIsPresentedChanged;

			//Load last known value for new video message in inbox and update
			CheckIfNewVideoMessageInInbox();

			UpdateStatusBar();

            master.Sync();

			// Throws NotImplementedException when the id has no page, before any detail page is
			// set.
			Page page = PageForPageId(initialPage);

			NavigationHelper.Log(Events.ScreenTransitionTypeSetDetail, page);

			SetDetailPage(page, NavTransitionStyle.Swap);
		}

        public MainPage(Page initialPage)
        {
        }

		public static MasterDetailPage Instance { get; set; }
        
		public PageId InitialPage { get; private set; }

		public static async Task CheckIfNewVideoMessageInInbox()
		{
			// The request is cancelled if it has not finished after 10,000 ms.
			var cts = new CancellationTokenSource ();
			cts.CancelAfter (10000);

			var messageThreadsResp = await MessageProxy.GetMessageThreadsAsync (0, 1, "Created DESC", new List<string> { "Messages" }, cts.Token);
			if (!messageThreadsResp.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning ("MessageProxy.GetMessageThreadsAsync", messageThreadsResp, "Inbox check failed");
			} else if (messageThreadsResp.Result.Items.Count > 0) {
				var created = messageThreadsResp.Result.Items [0].Created;
				// Only a newer Created time stores the time and lights the badge, so each newer
				// thread sets the badge once; a failed or empty response leaves both unchanged.
				if (created.CompareTo (Settings.LatestVideoMessageTime) > 0) {
					Settings.LatestVideoMessageTime = created;
					SetBadge (true);
				}
			}
		}

        public static void SetBadge(bool value)
        {
            // menuViewModel is set only by the PageId constructor, so calls made before one exists
            // do nothing.
            if (menuViewModel != null)
            {
                menuViewModel.SetBadge(value);
            }
        }

        void HandleIsPresentedChanged(object sender, EventArgs e)
        {
            UpdateStatusBar();
        }

        void UpdateStatusBar()
        {
        }


		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

            // Detaches the handler added in the constructor; OnAppearing does not attach it again.
            IsPresentedChanged -= HandleIsPresentedChanged;
		}

        void SyncUI(Dictionary<BetStatus, int> betsCount)
        {
        }


		/// <summary>
		/// Profile, PreNewBet, Password and Invite get a new page on each call, while NewsFeed
		/// reuses one shared instance.
		/// </summary>
		public static Page PageForPageId(PageId pageId)
		{
			Page page = null;
			switch (pageId)
			{
				case PageId.ActiveBets:
					break;
				case PageId.Friends:
					break;
				case PageId.NewsFeed:
					page = MenuPage.NewsFeedPageSingleton;
					break;
				case PageId.HelpCenter:
					break;
				case PageId.History:
					break;
				case PageId.PageTester:
					break;
				case PageId.PayupBets:
					break;
				case PageId.PendingBets:
					break;
				case PageId.PreNewBet:
					page = new PreCreateChallengePage();
					break;
				case PageId.NewCustomBet:
					break;
				case PageId.Profile:
					page = new ViewProfilePage(new CustomerViewModel(AppMain.Customer));
					break;
				case PageId.Scores:
					break;
				case PageId.Settings:
					break;
				case PageId.Password:
					page = new PasswordPage(string.Empty);
					break;
				case PageId.Invite:
					page = new InvitePage();
					break;
				case PageId.NewSportsBet:
					break;
				case PageId.NewSoloBet:
					break;
            }

			// Covers every id that left page null, including values not listed in the switch.
			if (page == null)
			{
				throw new NotImplementedException();
			}

			return page;
		}

		public Page GetDetailPage()
		{
			// Unwraps a navigation page to the page it shows; otherwise returns Detail itself.
			var navPage = Detail as NavigationPage;
			if (navPage != null)
				return navPage.CurrentPage;
			return Detail;
		}

		public async Task SetDetailPage(PageId pageId, NavTransitionStyle transitionStyle)
		{
			await SetDetailPage(PageForPageId(pageId), transitionStyle);
		}

		public async Task SetDetailPage(Page page, NavTransitionStyle transitionStyle)
		{
			NavigationPage.SetBackButtonTitle(page, string.Empty);
			CleanUpCurrentPage();

			// Closes the master menu so the new detail page is visible.
			if (IsPresented)
				IsPresented = false;

			switch (transitionStyle)
			{
				case NavTransitionStyle.Push:
					// Push adds the page to the existing detail stack, keeping earlier pages for
					// back navigation.
					await Detail.Navigation.PushAsync(page);
					break;
				case NavTransitionStyle.Swap:
					
					if (Detail is NavigationPage) 
					{
						// The current page is captured before Detail is replaced, so it can be
						// emptied afterwards.
						var content = ((Detail as NavigationPage).CurrentPage as ContentPage);
						
						Detail = new StyledNavigationPage (page); 

						// Re-selecting the same page, such as the shared NewsFeed instance, keeps
						// its content; any other previous content page has its Content dropped.
						if (content != null && content != page)
						{
							content.Content = null;
						}
					} 
					else
					{
						Detail = new StyledNavigationPage(page);
					}

					break;
				// Other transition styles change nothing beyond the back title and closing the
				// menu.
				default:
					break;
			}

		}

		void CleanUpCurrentPage()
		{
		}
	}
}
