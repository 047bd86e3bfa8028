/*
 * A modal page listing the comments held by a BetVM's CommentsPagingVM, with an entry above the
 * list for posting a new comment. Attach and Detatch pair up the subscriptions to the paging
 * model's change, refresh and item-appearing events and to ItemSelected; the constructor and each
 * OnAppearing attach, and OnDisappearing detaches. Submitting the entry sends the text, logs a hit
 * and closes the page. Selecting a comment opens its creator's profile.
 */
using System;
using NorneRix.Framework;
using Xamarin.Forms;
using NorneRix.DataObjects;

namespace NorneRix.App
{
	public class CommentsPage : ContentPage
	{
		BetVM betVM;
		ActivityIndicator indicator;
		FormsEntry entry;

		public CommentsPage(BetVM betVM)
		{
			this.betVM = betVM;
			Title = "Comments";

			// The close button takes focus off the entry before popping the modal page.
			ToolbarItem toolbarItem = new ToolbarItem (string.Empty, ResourceHelper.GetImageName ("newsFeedCommentsPanel", "white_close_button", ".png"), () =>
			{
				entry.Unfocus();
				NavigationHelper.PopModalAsync ();
			});

			ToolbarItems.Add (toolbarItem);

			BackgroundColor = Color.FromRgb(234,234,234);
			ListView = new ListView()
			{
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
				BackgroundColor = Color.Transparent,
				HasUnevenRows = true,
				SeparatorVisibility = SeparatorVisibility.Default,
				SeparatorColor = Color.FromRgb(184,184,184)
			};

			ListView.ItemTemplate = new DataTemplate(createCell);

			// Pull-to-refresh is run by the paging model's command; the spinner ends when that
			// model raises OnUIRefreshed.
			ListView.RefreshCommand = betVM.RalviBex.CommentsPagingVM.PullToRefreshCommand;
			ListView.IsPullToRefreshEnabled = true;

			indicator = new ActivityIndicator 
			{
				Color = AppMasterStyle.NewsfeedActivityColor,
				IsRunning = true,
			};

			var activityIndicatorLayout = new ContentView
			{
				Content = new StackLayout
				{
					BackgroundColor = Color.Transparent,
					Children =
					{
						indicator
					}
				}
			};

			activityIndicatorLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
			activityIndicatorLayout.VerticalOptions = LayoutOptions.Center;
			activityIndicatorLayout.BackgroundColor = Color.Transparent;

			entry = new FormsEntry()
			{
				Placeholder = "Add commment",
				PlaceholderColor = Color.Gray,
				Font = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15),
				PlaceholderFont = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15)
			};

			// Blank or whitespace text is ignored; otherwise a HUD is shown while the post is
			// awaited, then a CommentPosted hit is logged and the page closes.
			entry.Completed += async (sender, e) => {

				if (string.IsNullOrWhiteSpace(entry.Text))
					return;

				var service = DependencyService.Get<IHudService>();
				service.ShowHud("Loading...");
				var result = await betVM.Actions.SendTextPostAsync(entry.Text);

				betVM.RalviBex.LogHit(BetHitType.CommentPosted);
				service.HideHud();
				NavigationHelper.PopModalAsync();
			};

			var grid = new Xamarin.Forms.Grid()
			{
				Padding = 0.0d, 
				RowSpacing = 0.0d,
				ColumnSpacing = 0.0d,
				RowDefinitions = new RowDefinitionCollection()
				{
					new RowDefinition() {Height = GridLength.Auto},
					new RowDefinition() {Height = new GridLength(1, GridUnitType.Star)}, 
				}
			};

			this.Content = grid;

			// The indicator and the list share row 1, with the list added later and drawn above
			// it; the entry fills the auto-sized row 0.
			grid.Children.Add (activityIndicatorLayout, 0, 1);
			grid.Children.Add (ListView, 0, 1);
			grid.Children.Add (entry, 0, 0);

			Attach();
		}

		ListView ListView
		{
			get;
			set;
		}

		/// <summary>
		/// Detatch runs first, so the constructor's call and each later OnAppearing call never
		/// leave handlers subscribed twice.
		/// </summary>
		void Attach()
		{
			Detatch();

			betVM.RalviBex.CommentsPagingVM.PropertyChanged += CommentsPagingVM_PropertyChanged;
			betVM.RalviBex.CommentsPagingVM.OnUIRefreshed += CommentsPagingVM_OnUIRefreshed;
			
			ListView.ItemAppearing += betVM.RalviBex.CommentsPagingVM.HandleItemAppearing;

			if (betVM.RalviBex.CommentsPagingVM.Data.Count > 0)
				ListView.ItemsSource = betVM.RalviBex.CommentsPagingVM?.Data;
			else
				ListView.ItemsSource = betVM.RalviBex.CommentsPagingVM?.Data;
			
			ListView.ItemSelected += HandleItemSelected;

			// The indicator is hidden here only when comments are already loaded; otherwise it
			// stays until OnUIRefreshed.
			if (betVM.RalviBex.CommentsPagingVM?.Data.Count > 0)
			{
				indicator.IsVisible = false;
			}
		}

		void Detatch()
		{
			betVM.RalviBex.CommentsPagingVM.PropertyChanged -= CommentsPagingVM_PropertyChanged;
			betVM.RalviBex.CommentsPagingVM.OnUIRefreshed -= CommentsPagingVM_OnUIRefreshed;
			ListView.ItemAppearing -= betVM.RalviBex.CommentsPagingVM.HandleItemAppearing;
			ListView.ItemSelected -= HandleItemSelected;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			Attach();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			Detatch();
		}
		
		void CommentsPagingVM_OnUIRefreshed(object sender, EventArgs e)
		{
			ListView.EndRefresh();
			indicator.IsVisible = false;
		}
		
		void CommentsPagingVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// A replaced Data collection is rebound to the list.
			if (e.PropertyName == "Data")
			{
				ListView.ItemsSource = betVM.RalviBex.CommentsPagingVM.Data;
			}
		}

		Cell createCell()
		{
			return new CommentsCell();
		}
		
		/// <summary>
		/// Selection is cleared at once so no row stays highlighted; clearing raises ItemSelected
		/// again with a null item, which the type check below ignores.
		/// </summary>
		void HandleItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			//We don't want a list item to be selected.
			(sender as ListView).SelectedItem = null;

			var viewModel = e.SelectedItem as ContentViewModel;

			if (viewModel != null)
			{
				// The comment's creator is wrapped in a CustomerViewModel and the profile page is
				// pushed as the detail page.
				var customerViewModel = new CustomerViewModel(viewModel.Creator);
				var profilePage = new ViewProfilePage(customerViewModel);
				NavigationHelper.SetDetailPageAsync(profilePage, NavTransitionStyle.Push);
			}
		}
	}
}
