// Stands in for Xamarin.Forms.Platform.Android.Platform: shows a Forms application's pages in an
// activity. It is the application's modal navigation (the root page, and the modal pages pushed over
// it) and keeps the pages on screen: the top one and, inside it, the page each container shows (a
// navigation or tabbed page's current page, a flyout page's flyout and detail). As they come on
// screen the platform enables them, makes their views' renderers (see PlatformRenderers; a page
// itself has none here) and they appear; as they leave they disappear and their views' renderers
// are disposed. The pages on screen are sized as their renderers size them on a phone: the top
// page to the screen, and inside it the flyout and the detail (a phone's flyout is as wide as the
// screen) and the page a navigation, tabbed or carousel page shows, each to its container. Back
// goes to the top page (a navigation page pops, a modal page is popped). A page's DisplayAlert,
// DisplayActionSheet and DisplayPromptAsync requests show as PageDialogs over the activity, until
// answered through the request or cancelled with Back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	public partial class Platform : INavigation, IDisposable
	{
		readonly Activity activity;
		readonly Xamarin.Forms.Application application;
		readonly List<Page> modals = new List<Page> ();
		List<Page> shown = new List<Page> ();
		bool updating, again;

		internal Platform (Activity activity, Xamarin.Forms.Application application)
		{
			this.activity = activity;
			this.application = application;
			MessagingCenter.Subscribe<Page, AlertArguments> (this, Page.AlertSignalName, (page, request) => {
				if (IsOwn (page))
					new PageDialog (activity, request, request.Result.Task, () => request.SetResult (false)).Show ();
			});
			MessagingCenter.Subscribe<Page, ActionSheetArguments> (this, Page.ActionSheetSignalName, (page, request) => {
				if (IsOwn (page))
					new PageDialog (activity, request, request.Result.Task, () => request.SetResult (null)).Show ();
			});
			MessagingCenter.Subscribe<Page, PromptArguments> (this, Page.PromptSignalName, (page, request) => {
				if (IsOwn (page))
					new PageDialog (activity, request, request.Result.Task, () => request.SetResult (null)).Show ();
			});
		}

		// The root page.
		public Page Page { get; private set; }

		// The page the user sees: inside the top page, the page each container shows (a flyout page's
		// flyout while it is presented, else its detail).
		public Page CurrentPage {
			get {
				var page = modals.Count > 0 ? modals [modals.Count - 1] : Page;
				while (true) {
					var flyoutPage = page as FlyoutPage;
					var next = flyoutPage != null ? (flyoutPage.IsPresented ? flyoutPage.Flyout : flyoutPage.Detail) : (page as IPageContainer<Page>)?.CurrentPage;
					if (next == null)
						return page;
					page = next;
				}
			}
		}

		bool IsOwn (Element element)
		{
			while (element.RealParent != null)
				element = element.RealParent;
			return element == application;
		}

		internal void SetPage (Page newRoot)
		{
			if (newRoot == Page)
				return;
			modals.Clear ();
			Page = newRoot;
			application.NavigationProxy.Inner = this;
			// It comes on screen once the activity shows (after its OnResume).
			new Handler (Looper.MainLooper).Post (Update);
		}

		internal bool SendBackButtonPressed ()
		{
			var top = modals.Count > 0 ? modals [modals.Count - 1] : Page;
			return top != null && top.SendBackButtonPressed ();
		}

		// As in the Android platform the app was written for, the root page counts as the first modal.
		IReadOnlyList<Page> INavigation.ModalStack {
			get { return (Page == null ? modals : new[] { Page }.Concat (modals).ToList ()).AsReadOnly (); }
		}

		IReadOnlyList<Page> INavigation.NavigationStack {
			get { return new List<Page> (); }
		}

		Task INavigation.PushModalAsync (Page modal)
		{
			return ((INavigation) this).PushModalAsync (modal, true);
		}

		Task INavigation.PushModalAsync (Page modal, bool animated)
		{
			modals.Add (modal);
			Update ();
			return Task.CompletedTask;
		}

		Task<Page> INavigation.PopModalAsync ()
		{
			return ((INavigation) this).PopModalAsync (true);
		}

		Task<Page> INavigation.PopModalAsync (bool animated)
		{
			if (modals.Count == 0)
				throw new InvalidOperationException ("PopModalAsync failed because modal stack is currently empty.");
			var modal = modals [modals.Count - 1];
			modals.RemoveAt (modals.Count - 1);
			Update ();
			return Task.FromResult (modal);
		}

		Task INavigation.PushAsync (Page page) { throw Global (); }
		Task INavigation.PushAsync (Page page, bool animated) { throw Global (); }
		Task<Page> INavigation.PopAsync () { throw Global (); }
		Task<Page> INavigation.PopAsync (bool animated) { throw Global (); }
		Task INavigation.PopToRootAsync () { throw Global (); }
		Task INavigation.PopToRootAsync (bool animated) { throw Global (); }
		void INavigation.InsertPageBefore (Page page, Page before) { throw Global (); }
		void INavigation.RemovePage (Page page) { throw Global (); }

		static Exception Global ()
		{
			return new InvalidOperationException ("PushAsync is not supported globally on Android, please use a NavigationPage.");
		}

		// The pages on screen, outermost first.
		List<Page> OnScreen ()
		{
			var pages = new List<Page> ();
			Add (pages, modals.Count > 0 ? modals [modals.Count - 1] : Page);
			return pages;
		}

		static void Add (List<Page> pages, Page page)
		{
			if (page == null)
				return;
			pages.Add (page);
			var flyoutPage = page as FlyoutPage;
			if (flyoutPage != null) {
				Add (pages, flyoutPage.Flyout);
				Add (pages, flyoutPage.Detail);
			} else {
				Add (pages, (page as IPageContainer<Page>)?.CurrentPage);
			}
		}

		// Brings the pages on screen up to date; a change made while pages appear or disappear is
		// taken up after.
		void Update ()
		{
			if (updating) {
				again = true;
				return;
			}
			updating = true;
			try {
				do {
					again = false;
					var before = shown;
					shown = OnScreen ();
					foreach (var page in before.Except (shown).Reverse ()) {
						page.PropertyChanged -= OnPagePropertyChanged;
						Watch (page, false);
						page.SendDisappearing ();
					}
					var metrics = activity.Resources.DisplayMetrics;
					var added = shown.Except (before).ToList ();
					foreach (var page in added) {
						page.PropertyChanged += OnPagePropertyChanged;
						Watch (page, true);
						page.IsPlatformEnabled = true;
					}
					Render ();
					if (shown.Count > 0)
						LayOut (shown [0], new Rectangle (0, 0, metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density));
					foreach (var page in added)
						page.SendAppearing ();
				} while (again);
			} finally {
				updating = false;
			}
		}

		// The page gets the bounds; a flyout page gives its flyout and detail theirs first (its own
		// layout places them there), a container the whole of it to the page it shows.
		static void LayOut (Page page, Rectangle bounds)
		{
			var inside = new Rectangle (0, 0, bounds.Width, bounds.Height);
			var flyoutPage = page as FlyoutPage;
			if (flyoutPage != null && flyoutPage.Flyout != null && flyoutPage.Detail != null) {
				((IFlyoutPageController) flyoutPage).FlyoutBounds = inside;
				((IFlyoutPageController) flyoutPage).DetailBounds = inside;
			}
			page.Layout (bounds);
			if (flyoutPage != null) {
				if (flyoutPage.Flyout != null)
					LayOut (flyoutPage.Flyout, inside);
				if (flyoutPage.Detail != null)
					LayOut (flyoutPage.Detail, inside);
			} else if ((page as IPageContainer<Page>)?.CurrentPage != null) {
				LayOut (((IPageContainer<Page>) page).CurrentPage, inside);
			}
		}

		void OnPagePropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentPage" || e.PropertyName == "Detail" || e.PropertyName == "Flyout")
				Update ();
		}

		public void Dispose ()
		{
			MessagingCenter.Unsubscribe<Page, AlertArguments> (this, Page.AlertSignalName);
			MessagingCenter.Unsubscribe<Page, ActionSheetArguments> (this, Page.ActionSheetSignalName);
			MessagingCenter.Unsubscribe<Page, PromptArguments> (this, Page.PromptSignalName);
			foreach (var page in Enumerable.Reverse (shown)) {
				page.PropertyChanged -= OnPagePropertyChanged;
				Watch (page, false);
				page.SendDisappearing ();
			}
			shown.Clear ();
			Render ();
			if (application.NavigationProxy.Inner == this)
				application.NavigationProxy.Inner = null;
		}
	}
}
