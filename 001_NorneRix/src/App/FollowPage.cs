/*
 * Shows a modal list of the people a given customer follows, or of that customer's followers,
 * depending on the CustomerKind passed in. The list and its SearchFriendsPagingVM are built only
 * on the page's first SizeChanged, and the first Attach then fetches once under a loading HUD.
 * Results reach the list when the view model raises PropertyChanged for "Data", and OnUIRefreshed
 * stops the list's refresh spinner. Attach and Detatch hook and unhook these handlers as the page
 * appears and disappears, and tapping a row pushes that person's profile page.
 */
using System;
using Xamarin.Forms;
using NorneRix.DataObjects;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class FollowPage : ContentPage
	{
		/// <summary>
		/// Created in HandleSizeChanged, so it stays null until the page is first sized;
		/// OnAppearing checks for that before attaching.
		/// </summary>
		private SearchFriendsPagingVM searchVM;
		private CustomerKind customerKind;
		private CustomerLight _customer;

		public FollowPage (CustomerLight customer, CustomerKind customerKind)
		{
			this._customer = customer;

			// Any kind other than Following, including Any, gets the Followers title.
			if (customerKind == CustomerKind.Following) {
				Title = "Following";
			} else {
				Title = "Followers";
			}

			// The close button pops from the modal stack, so this page is meant to be presented
			// modally.
			var toolbar = new ToolbarItem (string.Empty, ResourceHelper.GetImageName("newsFeedCommentspanel", "white_close_button", ".png"), () => {
				NavigationHelper.PopModalAsync();
			}, ToolbarItemOrder.Default, 0);
			ToolbarItems.Add(toolbar);

			this.customerKind = customerKind;
			// The UI is built on the first size change; the handler removes itself so the build
			// happens once.
			this.SizeChanged += HandleSizeChanged;
		}

		FormsContentFeedListView ListView { get; set; }

		void HandleSizeChanged (object s0, EventArgs e0)
		{
			this.SizeChanged -= HandleSizeChanged;
			this.BackgroundColor = Color.FromRgb (234, 234, 234);
			ListView = new FormsContentFeedListView {
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
				BackgroundColor = Color.Transparent,
				HasUnevenRows = true,
				SeparatorVisibility = SeparatorVisibility.None,
			};
			searchVM = new SearchFriendsPagingVM ();

			ListView.ItemTemplate = new DataTemplate (createCell);
			ListView.IsPullToRefreshEnabled = true;

			Grid grid;
			Content = grid = new Grid {
				Padding = 0,
				RowSpacing = 0,
				ColumnSpacing = 0,
				RowDefinitions = { 
					new RowDefinition { Height = GridLength.Auto }, 
					new RowDefinition{ Height = new GridLength (1, GridUnitType.Star) }
				}
			};
			grid.Children.Add(ListView, 0, 1);

			if (searchVM.Data.Count > 0) {
				searchVM.PullToRefreshCommand.Execute (null);
			}

			// OnAppearing skips Attach while searchVM or ListView is null, so this call hooks the
			// handlers and starts the first fetch.
			Attach ();
		}

		private void HandleItemSelected (object sender, SelectedItemChangedEventArgs e)
		{
			var newCustomer = e.SelectedItem as CustomerViewModel;
			(sender as ListView).SelectedItem = null;
			if(newCustomer != null) {
				var pv = new ViewProfilePage(newCustomer);
				NavigationHelper.SetDetailPageAsync(pv, NavTransitionStyle.Push);
			}
		}

		protected async void RefreshPeople ()
		{
			var hud = DependencyService.Get<IHudService>(DependencyFetchTarget.GlobalInstance);
			hud.ShowHud("Loading...");
			// Searches with the customer and kind given to the constructor and no search text.
			await searchVM.SearchFor (_customer, customerKind, string.Empty);
			hud.HideHud();
		}
		/// <summary>
		/// Only the first Attach fetches; later Attach calls from OnAppearing just rehook handlers,
		/// so coming back to the page keeps the earlier list.
		/// </summary>
		bool isFirst = true;

		private void Attach() {
			// Unhooking first keeps each handler subscribed once, however often the page
			// reappears.
			Detatch();
			if (isFirst) {
				RefreshPeople();
				isFirst = false;
			}
			searchVM.PropertyChanged += SearchFriendsPagingVM_PropertyChanged;
			searchVM.OnUIRefreshed += SearchFriendsPagingVM_OnUIRefreshed;
			ListView.ItemAppearing += searchVM.HandleItemAppearing;
			ListView.ItemSelected += HandleItemSelected;
		}

		private void Detatch() {
			searchVM.PropertyChanged -= SearchFriendsPagingVM_PropertyChanged;
			searchVM.OnUIRefreshed -= SearchFriendsPagingVM_OnUIRefreshed;
			ListView.ItemAppearing -= searchVM.HandleItemAppearing;
			ListView.ItemSelected -= HandleItemSelected;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			System.Console.WriteLine("appearing");
			if (searchVM != null && ListView != null) {
				Attach();
			}
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			System.Console.WriteLine("disappearing");
			Detatch();
		}

		void SearchFriendsPagingVM_OnUIRefreshed (object sender, EventArgs e)
		{
			ListView.EndRefresh ();
		}

		void SearchFriendsPagingVM_PropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Data") {
				// The list is rebound whenever the view model reports a new Data collection.
				ListView.ItemsSource = searchVM.Data;
			}
		}

		Cell createCell ()
		{
			var p = new PeopleCell ();
			return p;
		}
	}
}
