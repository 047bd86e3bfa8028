/*
 * A static helper sends each page transition in the app through one active INavigation, picked in
 * order from a stack of NavigationPage wrappers around open modals, then MainPage, then RootPage.
 * Push, modal and detail methods call BeforeTransition and AfterTransition around the platform
 * call to clear back-button titles and notify the video players, and log which screen is now
 * visible. Callers can await a page's removal: WaitUntilPageIsPopped registers a
 * TaskCompletionSource per page, and the pop and detail-swap paths complete and discard it. The
 * wrapper stack stays in step only through PushModalAsync (when wrapping) and PopModalAsync, and
 * all of this state is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using NorneRix.App;
using Xamarin.Forms;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Proxies;
using NorneRix.Webservice;

using ModernHttpClient;
using Newtonsoft.Json;

using XLabs.Forms.Controls;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using Challenge.User;

namespace NorneRix.Framework
{
    public static class NavigationHelper
    {
        /// <summary>
        /// Wrappers created by PushModalAsync; the top one is the innermost open wrapped modal, and
        /// while any exist Navigation and CurrentPage resolve to it.
        /// </summary>
        static Stack<NavigationPage> navigationStack = new Stack<NavigationPage>();
        /// <summary>
        /// Pending pop waits, at most one per page because WaitUntilPageIsPopped reuses an existing
        /// entry; HandlePopPageTCS removes an entry once it completes it.
        /// </summary>
        static List<PageTCS> popPageTCSList = new List<PageTCS>();

        private static NavigationPage _rootPage;
        public static MainPage MainPage { get; set; }
        /// <summary>
        /// Setting the root also clears the back-button title of its current page, so pages pushed
        /// on top of it show no text beside the back arrow.
        /// </summary>
        public static NavigationPage RootPage {
            get { return _rootPage; }
            set
            {
                _rootPage = value;

                if (RootPage != null && RootPage.CurrentPage != null)
                {
                    NavigationPage.SetBackButtonTitle(RootPage.CurrentPage, string.Empty);
                }
            }
        }

        /// <summary>
        /// With one wrapped modal open, pushes land inside that modal even though MainPage is set.
        /// If the stack is empty and MainPage and RootPage are both null, reading
        /// RootPage.Navigation throws.
        /// </summary>
        static INavigation Navigation
        {
            get
            {
                if(navigationStack.Count != 0)
                {
                    INavigation nav = navigationStack.Peek().Navigation;
                    return nav;
                }
                else if(MainPage != null)
                {
                    return MainPage.Navigation;
                }
                return RootPage.Navigation;
            }
        }

        /// <summary>
        /// Uses the same order as Navigation but returns the wrapper itself, not its inner page,
        /// and returns null when nothing has been set.
        /// </summary>
        public static Page CurrentPage
        {
            get
            {
                if (navigationStack.Count != 0)
                {
                    NavigationPage current = navigationStack.Peek();
                    return current;
                }
                else if (MainPage != null)
                {
                    return MainPage;
                }

                return RootPage;
            }
        }

        class PageTCS
        {
            public Page Page;
            public TaskCompletionSource<bool> TCS;
        }

        /// <summary>
        /// The returned task completes with true when HandlePopPageTCS runs for this page; a second
        /// call for the same page returns the same task.
        /// </summary>
        static Task<bool> WaitUntilPageIsPopped(Page page)
        {
            var tcs = popPageTCSList.FirstOrDefault(t => t.Page.Equals(page));
            if (tcs == null)
            {
                tcs = new PageTCS
                {
                    Page = page,
                    TCS = new TaskCompletionSource<bool>()
                };
                popPageTCSList.Add(tcs);
            }

            return tcs.TCS.Task;
        }

        /// <summary>
        /// TrySetResult avoids an exception if the task has already completed. Null is ignored
        /// because pop paths pass pages they may not have found.
        /// </summary>
        static void HandlePopPageTCS(Page page)
        {
            if (page == null)
            {
                return;
            }

            var tcs = popPageTCSList.FirstOrDefault(t => t.Page == page);

            if (tcs != null)
            {
                tcs.TCS.TrySetResult(true);
                popPageTCSList.Remove(tcs);
            }
        }

		public static int ReturnCountModal()
		{
			return Navigation.ModalStack.Count;
		}

		public static int ReturnCountNavigation()
		{
			return Navigation.NavigationStack.Count;
		}

		public static int ReturnDetailCountNavigation()
		{
			// -1 means no MainPage exists yet, which keeps it distinct from an empty detail stack
			// (0).
			return MainPage != null ? MainPage.Detail.Navigation.NavigationStack.Count : -1;
		}

        static void BeforeTransition(Page page = null)
        {
            // For a NavigationPage, both the wrapper and its visible inner page get an empty
            // back-button title, then both video players are told a transition is starting.
            var navigationType = page as NavigationPage;
            if (navigationType != null && navigationType.CurrentPage != null)
            {
                NavigationPage.SetBackButtonTitle(navigationType.CurrentPage, string.Empty);
            }

            if (page != null)
            {
                NavigationPage.SetBackButtonTitle(page, string.Empty);
            }

            FormsVideoPlayer.PageWillTransition();
            HyperMediaPlayer.PageWillTransition();
        }

        static void AfterTransition(Page page = null)
        {
            // The empty title is applied again after the platform call so it is not overridden.
            if (page != null)
            {
                NavigationPage.SetBackButtonTitle(page, string.Empty);
            }

            FormsVideoPlayer.PageDidTransition();
        }

        public static void PagePopperEvent()
        {
            // Runs only the after-transition step with no page, so only FormsVideoPlayer is
            // notified.
            AfterTransition(null);
        }

        #region Set Detail Page
        public async static Task SetDetailPageAsync(PageId pageId, NavTransitionStyle transitionStyle = NavTransitionStyle.Swap)
        {     
            BeforeTransition();

            // The old detail page is captured before the change so that, on Swap, anyone waiting
            // on it is released; on Push the old page remains and its wait stays pending.
            var currentDetailPage = MainPage.GetDetailPage();

            await MainPage.SetDetailPage(pageId, transitionStyle);

            NavigationHelper.Log(Events.ScreenTransitionTypeSetDetail, MainPage.GetDetailPage());

            if (transitionStyle == NavTransitionStyle.Swap && currentDetailPage != null)
            {
                HandlePopPageTCS(currentDetailPage);
            }

            AfterTransition();
        }

        public async static Task SetDetailPageAsync(Page page, NavTransitionStyle transitionStyle = NavTransitionStyle.Swap)
        {
            // While a wrapped modal is open, Swap is unsupported. Push goes onto the modal's
            // navigation instead of the detail page, and onto the root's before the main page is
            // shown.
            if (navigationStack.Count != 0 && transitionStyle == NavTransitionStyle.Swap)
            {
                throw new NotImplementedException("NavigationHelper -> navigationStack.Count != 0 && transitionStyle == NavTransitionStyle.Swap");
            }
            else if ((navigationStack.Count != 0 || MainPage == null) && transitionStyle == NavTransitionStyle.Push)
            {
                BeforeTransition(page);

                NavigationHelper.Log(Events.ScreenTransitionTypeSetDetail, page);
                await PushAsync(page);

                AfterTransition(page);

                return;
            }

            // Reached when no wrapped modal is open and MainPage is set, or with a style other
            // than Swap or Push. Swap before MainPage exists gets here and throws at
            // GetDetailPage.
            BeforeTransition(page);
            NavigationHelper.Log(Events.ScreenTransitionTypeSetDetail, page);

            var currentPage = MainPage.GetDetailPage();
            
            await MainPage.SetDetailPage(page, transitionStyle);

            if (transitionStyle == NavTransitionStyle.Swap && currentPage != null)
            {
                HandlePopPageTCS(currentPage);
            }

            AfterTransition(page);
        }

        public async static Task PushDetailPageTrueAsync(Page page)
        {
            // Completes only after the pushed page is removed by a later pop or swap; the wait is
            // registered after the push finishes.
            await NavigationHelper.SetDetailPageAsync(page, NavTransitionStyle.Push);
            await NavigationHelper.WaitUntilPageIsPopped(page);
        }
        #endregion

        #region Push Page
        public async static Task PushAsync(Page page, INavigation navigation = null)
        {
            if (navigation == null)
            {
                // Defaults to the active navigation picked by the Navigation property.
                navigation = Navigation;
            }

            BeforeTransition(page);
            NavigationHelper.Log(Events.ScreenTransitionTypePush, page);

            await navigation.PushAsync(page);

            AfterTransition(page);
        }
        #endregion

        #region Push Modal
        /// <summary>
        /// Pushes a Modal onto NavigationStack. Modal's don't have a detail page.
        /// </summary>
        public async static Task PushModalAsync(Page page, bool wrapWithNavigation = true, INavigation navigation = null)
        {
            if (navigation == null)
            {
                navigation = Navigation;
            }

            //Set Back Button title before and after transition so it isn't overridden
            BeforeTransition(page);

            NavigationHelper.Log(Events.ScreenTransitionTypePush, page);

            if (wrapWithNavigation)
            {
                // The wrapper gives the modal its own navigation stack. Putting it on
                // navigationStack makes later pushes go inside this modal until PopModalAsync
                // removes it.
                var navPage = new StyledNavigationPage(page);
                NavigationPage.SetBackButtonTitle(navPage, string.Empty);
                
                NavigationHelper.navigationStack.Push(navPage);

                await navigation.PushModalAsync(navPage);
            }
            else
            {
                await navigation.PushModalAsync(page);
            }

            // Logs a second, modal-specific event with the page's name (not the wrapper's)
            // appended to the label.
            EventLogHelper.Log(Events.ScreenTransitionTypePushModal + page.ToString());

            AfterTransition(page);
        }
        #endregion

        #region Pop
        /// <summary>
        /// Will try to pop a modal page that's on top of MainPage off
        /// </summary>
        /// <returns>True if page was popped, false if not</returns>
        public async static Task<bool> PopIfModalOnMainPage()
        {
            // Only wrapped modals count; an unwrapped modal is not on navigationStack, so this
            // returns false for it.
            if (MainPage != null && navigationStack.Count > 0)
            {
                await PopModalAsync();
                return true;
            }

            return false;
        }

        public async static Task PopModalAsync()
        {
            BeforeTransition();
            if (Navigation.ModalStack.Count > 1)
            {
                // Logs the page second from the top, which is the one shown after the pop.
                NavigationHelper.Log(Events.ScreenTransitionTypePopModal, Navigation.ModalStack[Navigation.ModalStack.Count - 2]);
            }

            Page lastModalPage = null;
            if (Navigation.ModalStack.Count > 0)
            {
                lastModalPage = Navigation.ModalStack[Navigation.ModalStack.Count - 1];
            }

            // The wrapper is dropped when it is the top modal, or when no modal was found. After
            // this, Navigation resolves to the next wrapper or MainPage, so the later ModalStack
            // reads use that navigation.
            if(navigationStack.Count > 0 && (lastModalPage == null || lastModalPage == navigationStack.Peek()))
            {
                navigationStack.Pop();
            }

            // If no top modal was found before the wrapper pop, the lookup is retried on the
            // navigation now in effect.
            if (lastModalPage == null && Navigation.ModalStack.Count > 0)
            {
                lastModalPage = Navigation.ModalStack[Navigation.ModalStack.Count - 1];
            }

            // On Android the root page counts as the first modal.
            if (Navigation.ModalStack.Count > 1)
            {
                await Navigation.PopModalAsync();
            }

            // The captured modal's wait is released even when the stack held only one modal and
            // nothing was popped.
            HandlePopPageTCS(lastModalPage);
            AfterTransition();
        }

        public async static Task PopToRootAsync()
        {
            BeforeTransition();

            // Every page in the stack is released, including the root, which stays on screen.
            foreach (var pageInNavigationStack in Navigation.NavigationStack)
            {
                HandlePopPageTCS(pageInNavigationStack);
            }

            // Logs the root as the page revealed; an empty stack throws at index 0.
            NavigationHelper.Log(Events.ScreenTransitionTypePop, Navigation.NavigationStack[0]);
            await Navigation.PopToRootAsync();

            AfterTransition();
        }

        public async static Task PopAsync()
        {
            BeforeTransition();
            if (Navigation.NavigationStack.Count > 1)
            {
                NavigationHelper.Log(Events.ScreenTransitionTypePop, Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
            }

            Page lastPage = null;
            if (Navigation.NavigationStack.Count > 0)
            {
                // The top page is read before the pop, and its wait is released only after
                // PopAsync returns.
                lastPage = Navigation.NavigationStack[Navigation.NavigationStack.Count - 1]; 
                await Navigation.PopAsync();
                HandlePopPageTCS(lastPage);
            }
            
            AfterTransition();
        }

        public async static Task PopDetailPageAsync()
        {
            // Before the main page is shown, detail pages are pushed onto the root's navigation.
            if (MainPage == null)
            {
                await PopAsync();
                return;
            }

            // Works on MainPage.Detail's own navigation rather than the Navigation property, so an
            // open wrapped modal is bypassed.
            BeforeTransition();
            if (MainPage.Detail.Navigation.NavigationStack.Count > 1)
            {
                NavigationHelper.Log(Events.ScreenTransitionTypePop, MainPage.Detail.Navigation.NavigationStack[MainPage.Detail.Navigation.NavigationStack.Count - 2]);
            }

            Page lastPage = null;
            if (MainPage.Detail.Navigation.NavigationStack.Count > 0)
            {
                lastPage = MainPage.Detail.Navigation.NavigationStack[MainPage.Detail.Navigation.NavigationStack.Count - 1];

                await MainPage.Detail.Navigation.PopAsync();

                HandlePopPageTCS(lastPage);
            }

            AfterTransition();
        }

        #endregion

        #region Internet

        /// <summary>
        /// True when the phone is online. Otherwise the hud is hidden and the greeting asks the user
        /// to connect, until the phone is online (true) or the user gives up (false).
        /// </summary>
        public async static Task<bool> CheckForInternet(Page page, string greeting, IHudService hud)
        {
            // The network service is resolved from the XLabs container on each call, and each
            // Retry checks the status again, so the loop can prompt any number of times.
            var network = XLabs.Ioc.Resolver.Resolve<XLabs.Platform.Services.INetwork>();
            while (network.InternetConnectionStatus() == XLabs.Platform.Services.NetworkStatus.NotReachable)
            {
                // The hud is optional; it is hidden before each prompt so the alert is not
                // covered.
                hud?.HideHud();
                if (!await page.DisplayAlert(StringConstants.AppName, greeting, "Retry", "Cancel"))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Test method
        public static void Log(string transitionType, Page newPage)
        {
            // Logs the screen the user actually sees: MainPage is replaced by its detail page, and
            // a NavigationPage by its current inner page. For example, a StyledNavigationPage
            // wrapping page X logs X. A null page throws.
            if(newPage == MainPage && MainPage.GetDetailPage() != null)
            {
                newPage = MainPage.GetDetailPage();
            }

            if(newPage is NavigationPage)
            {
                newPage = ((NavigationPage)newPage).CurrentPage;
            }
            string eventLabel = Events.ScreenTransition + newPage.ToString();
            EventLogHelper.Log(eventLabel, transitionType);
        }
        #endregion
    }
}
