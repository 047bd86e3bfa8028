/*
 * Shows the newsfeed as a list bound to a paging view model, with a spinner behind the list while
 * no items have loaded. The list and the toolbar are built once, on the first size change, because
 * the row height and the cell width come from the page width. Attach and Detatch add and remove
 * the handlers as the page appears and disappears. Each UI refresh from the view model ends
 * pull-to-refresh and updates the spinner.
 */
using System;
using Xamarin.Forms;
using NorneRix.Framework;
using System.ComponentModel;

namespace NorneRix.App
{
	public class NewsFeedPage : ContentPage
	{
		/// <summary>
		/// Holds the most recently constructed instance, which the constructor sets.
		/// </summary>
		public static Page Page{ get; private set; }

		protected FormsContentFeedListView ListView{ get; set; }

		protected ContentView DefaultView{ get; set; }
		protected ActivityIndicator indicator;

		NewsfeedPagingVM newsfeedVM;

		public NewsFeedPage ()
		{
			Page = this;

			this.Title = "Newsfeed";
			this.BackgroundColor = AppMasterStyle.PageBackgroundColor;
			newsfeedVM = new NewsfeedPagingVM ();

			// Building the layout waits for the first size change, because RowHeight and the cell
			// WidthRequest are taken from Width, which is not yet known here.
			SizeChanged += HandleSizeChanged;
		}


		void HandleSizeChanged (object sender, System.EventArgs e)
		{
			// Unsubscribing first means later resizes never build a second list or add duplicate
			// toolbar items.
			SizeChanged -= HandleSizeChanged;

			var createButton = new ToolbarItem (string.Empty, ResourceHelper.GetImageName ("newsfeed", "plus_icon", ".png"), () => {
				NavigationHelper.SetDetailPageAsync(new PreCreateChallengePage(), NavTransitionStyle.Push);
			});

			var searchButton = new ToolbarItem (string.Empty, ResourceHelper.GetImageName ("channeldetailview", "search_icon", ".png"), () => {
				NavigationHelper.PushModalAsync(new SearchNewsfeedPage(), true);
			});


			ToolbarItems.Add (searchButton);
			ToolbarItems.Add (createButton);

			ListView = new FormsContentFeedListView{ 
				HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill, BackgroundColor = Color.Transparent,
				RowHeight = (int)Width,
				SeparatorVisibility = SeparatorVisibility.None
			};
			ListView.ItemTemplate = new DataTemplate (createCell);
			ListView.ItemsSource = newsfeedVM.Data;

			ListView.ItemAppearing += newsfeedVM.HandleItemAppearing;
			ListView.ItemAppearing += TrackBootUntilItemAppearing;

			ListView.RefreshCommand = newsfeedVM.PullToRefreshCommand;
			ListView.IsPullToRefreshEnabled = true;
			// Rebinds the list when the view model replaces Data with a new collection, so the
			// list never keeps showing an old instance.
			newsfeedVM.PropertyChanged += (object o, PropertyChangedEventArgs e1) => {
				// upate the itemssource if it is different so it remansn in sync.
				if(e1.PropertyName == "Data") {
					if(ListView.ItemsSource != newsfeedVM.Data){
						ListView.ItemsSource = newsfeedVM.Data;
					}
				}
			};

			DefaultView = GetDefaultView ();
			var grid = new Grid ();
			this.Content = grid;
			// The spinner view is added before the list, so the list is drawn over it in the grid.
			grid.Children.Add (DefaultView);
			grid.Children.Add (ListView);
			// Attach is called here because OnAppearing may already have run before the list
			// existed, and at that point Attach skips the list setup.
			Attach ();
		}

		/// <summary>
		/// This flag is static, so boot-time completion is reported only once per app run, by the
		/// first NewsFeedPage whose list shows an item.
		/// </summary>
		static bool firstContentHasAppeard;

		void TrackBootUntilItemAppearing (object sender, ItemVisibilityEventArgs e)
		{
			ListView.ItemAppearing -= TrackBootUntilItemAppearing;

			if (!firstContentHasAppeard) {
				AppMain.ReportBootUpTimeProgress("NewsfeedPage->TrackBootUntilItemAppearing");
				AppMain.ReportBootUpTimeComplete();
				firstContentHasAppeard = true;
			}
		}


		void HandleListViewItemTapped (object sender, ItemTappedEventArgs e)
		{
			var bet = e.Item as BetVM;
			// Clearing the selection removes the highlight and lets the same row be tapped again.
			ListView.SelectedItem = null;
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			Attach ();
		}

		protected override void OnDisappearing ()
		{
			base.OnDisappearing ();
			Detatch ();
		}

		void Attach ()
		{
			// Detaching first keeps handlers from being added twice when Attach runs from both
			// HandleSizeChanged and OnAppearing.
			Detatch ();
			newsfeedVM.OnUIRefreshed += NewsfeedVM_OnUIRefreshed;

			if (ListView == null) {
				return;
			}

			newsfeedVM.Refresh ();

			this.RefreshMVVM ();


			ListView.ItemTapped += HandleListViewItemTapped;
			ListView.ShouldAutoPlayVideos = true;

		}

		void Detatch ()
		{
			newsfeedVM.OnUIRefreshed -= NewsfeedVM_OnUIRefreshed;

			if (ListView == null) {
				return;
			}
			ListView.ItemTapped -= HandleListViewItemTapped;
			ListView.ShouldAutoPlayVideos = false;
		}

		void NewsfeedVM_OnUIRefreshed (object sender, EventArgs e)
		{
			RefreshMVVM ();
		}
		public async void RefreshMVVM ()
		{
			if (ListView == null) {
				return;
			}

			ListView.EndRefresh ();

			var bets = ListView.ItemsSource as System.Collections.ObjectModel.ObservableCollection<BetVM>;
			try{
				// The spinner runs only while the bound collection is empty. If ItemsSource is not
				// an ObservableCollection of BetVM, bets is null and the exception thrown by Count
				// is caught, which leaves the spinner unchanged.
				indicator.IsRunning = bets.Count == 0;
			}catch(Exception ex){
				
			}

		}
		Cell createCell ()
		{
			var newsfeedCell = new NewsfeedCell { WidthRequest = this.Width };
			return newsfeedCell;
		}
		ContentView GetDefaultView ()
		{
			// Sets the indicator field that RefreshMVVM later turns on and off.
			indicator = new ActivityIndicator(){ Color = AppMasterStyle.NewsfeedActivityColor, IsRunning = true};
			var content = new StackLayout ()
			{ 
				BackgroundColor = Color.Transparent, 
				Children={
					indicator
				}
			};


			return new ContentView (){
				Content = content, 
				HorizontalOptions = LayoutOptions.FillAndExpand, 
				VerticalOptions = LayoutOptions.Center, 
				BackgroundColor = Color.Transparent
			};

		}
		View GetPadding ()
		{
			return new ContentView{ 
				HeightRequest = 35, 
				Padding = new Thickness(0)
			};
		}
	}
}
