/*
 * Lets the user search for people by text and browse the results, opening a profile when a row is
 * tapped. The list, the search entry and a SearchFriendsPagingVM are built on the first
 * SizeChanged, with the entry in the grid's auto-height top row and the list filling the rest. An
 * initial search with empty text runs when handlers are first attached, and each Completed on the
 * entry searches again under a loading HUD. Results arrive through the view model's "Data"
 * property change, and an empty result shows an alert and clears the entry. Attach and Detatch
 * hook and unhook the handlers as the page appears and disappears.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using NorneRix.DataObjects;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class PeoplePage : ContentPage
	{
		FormsEntry entry;
		SearchFriendsPagingVM searchVM;

		public PeoplePage ()
		{
			Title = "People";
			SizeChanged += HandleSizeChanged;
			// Field initializers run before the constructor body, so this true overrides the false
			// declared below and makes the first Attach fetch.
			isFirst = true;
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
			// Pull-to-refresh runs the view model's own command; the list's spinner is stopped
			// only in SearchFriendsPagingVM_OnUIRefreshed.
			ListView.RefreshCommand = searchVM.PullToRefreshCommand;

			entry = new FormsEntry {
				Placeholder = "Search People",
				Text = string.Empty,
				PlaceholderColor = Color.Gray,
				Font = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15.0f),
				PlaceholderFont = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15.0f),
				HasBorder = true,
			};

			entry.Completed += async (sender, e) => {
                // Blank or whitespace-only text, such as "  ", is searched as an empty string with
                // CustomerKind.Any instead of sending the spaces.
                if(string.IsNullOrWhiteSpace(this.entry.Text)) {
					var hud = DependencyService.Get<IHudService>(DependencyFetchTarget.GlobalInstance);
					hud.ShowHud("Loading...");
				await searchVM.SearchFor (null, CustomerKind.Any, string.Empty);
					hud.HideHud();
				} else {
                    var hud = DependencyService.Get<IHudService>(DependencyFetchTarget.GlobalInstance);
                    hud.ShowHud("Loading...");
				// Non-blank text is searched with the default CustomerKind, which is
				// CustomerKind.Any too.
				await searchVM.SearchFor (null, default(CustomerKind), entry.Text);
                    hud.HideHud();
				}
			};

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
			grid.Children.Add (ListView, 0, 1);
			// Row 0 has auto height, so the padded entry takes only its own height and the list
			// gets the star row below.
			grid.Children.Add (new StackLayout {
				HorizontalOptions	= LayoutOptions.FillAndExpand,
				Padding = new Thickness(5,5,5,5),
				Children = {
					entry
				}
			}
			, 0, 0
			);

			if (searchVM.Data.Count > 0) {
				searchVM.PullToRefreshCommand.Execute (null);
			}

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
			// The entry's Text starts as an empty string, so the first call made from Attach is an
			// empty search.
			await searchVM.SearchFor (null, CustomerKind.Any, entry.Text);
		}

		bool isFirst = false;

		private void Attach() {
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
			// ListView is assigned before searchVM in HandleSizeChanged, so a non-null searchVM
			// means both exist.
			if (searchVM != null)
				Attach();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			Detatch();
		}

		void SearchFriendsPagingVM_OnUIRefreshed (object sender, EventArgs e)
		{
			ListView.EndRefresh ();
		}

		void SearchFriendsPagingVM_PropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Data") {
				ListView.ItemsSource = searchVM.Data;
				if (searchVM.Data.Count == 0) {
					// The alert's task is not awaited, so the entry is cleared while the alert is
					// still on screen.
					DisplayAlert ("Oops!", "No People were found", "Accept");
					entry.Text = string.Empty;
				}
			}
		}

		Cell createCell ()
		{
			var p = new PeopleCell ();
			return p;
		}

		protected override bool OnBackButtonPressed ()
		{
			// Only defers to the base behaviour.
			return base.OnBackButtonPressed ();
		}
	}
}
