/*
 * Shows a search page, closed by popping the modal stack, with a text entry above a
 * pull-to-refresh newsfeed list driven by a SearchNewsfeedPagingVM. All controls are built on the
 * first SizeChanged, because the row height and cell width use the page Width, which is not yet
 * known in the constructor. Attach and Detatch subscribe the page to the view model's Data changes
 * and its refresh-done event, and feed list item appearances back to it; OnAppearing and
 * OnDisappearing call them.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class SearchNewsfeedPage : ContentPage
	{
        FormsEntry entry;
        SearchNewsfeedPagingVM searchVM;

		public SearchNewsfeedPage()
		{
			Title="Search Newsfeed";
			SizeChanged += HandleSizeChanged;
		}

		FormsContentFeedListView ListView
		{
			get;
			set;
		}

		void HandleSizeChanged(Object s0,EventArgs e0)
		{
			// Unsubscribing at once makes the build run a single time, even though later size
			// changes still fire.
			SizeChanged -= HandleSizeChanged;

			var item = new ToolbarItem(String.Empty,ResourceHelper.GetImageName("newsFeedCommentsPanel","white_close_button") , () =>
				{
					entry.Unfocus();
					NavigationHelper.PopModalAsync();
				});
			ToolbarItems.Add(item);

			BackgroundColor = Color.FromRgb (234, 234, 234);
			ListView = new FormsContentFeedListView
			{
				HorizontalOptions= LayoutOptions.Fill,
				VerticalOptions= LayoutOptions.Fill,
				BackgroundColor= Color.Transparent,
				HasUnevenRows=true,
				RowHeight= ( int )Width,
				SeparatorVisibility = SeparatorVisibility.None
			};
			searchVM = new SearchNewsfeedPagingVM ();
			ListView.ItemTemplate = new DataTemplate (createCell);
			ListView.IsPullToRefreshEnabled = true;


			entry = new FormsEntry
			{
				Placeholder = "Search Criteria",
				PlaceholderColor = Color.Gray,
				Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 15),
				PlaceholderFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium, 15),
				HasBorder = true
			};

            entry.Completed += async (object sender, EventArgs e) => 
			{
				// Blank or whitespace input is ignored, so no search runs and the loading overlay
				// is not shown.
				if(string.IsNullOrWhiteSpace(entry.Text))
				{
					return;
				}

                var hudService = DependencyService.Get<IHudService>();
                hudService.ShowHud("Loading...");

				await searchVM.SearchFor(entry.Text);

                hudService.HideHud();
            };

			Content = new Grid
			{
				Padding=0,
				RowSpacing=0,
				ColumnSpacing=0,
				RowDefinitions = 
				{
					new RowDefinition
					{
						Height = GridLength.Auto
					},
					new RowDefinition
					{
						Height = new GridLength(1,GridUnitType.Star)
					}
				},
				Children=
				{
					{ListView,0,1},
                    {new StackLayout
                    {
                        HorizontalOptions= LayoutOptions.FillAndExpand,
                        Padding = new Thickness(5, 5, 5, 5),
                        Children ={entry}},0,0}
				}
			};


			if (searchVM.Data.Count > 0) 
			{
				searchVM.PullToRefreshCommand.Execute (null);
			}
			Attach ();
		}


		void Attach()
		{
			// Removing first keeps one subscription per handler when OnAppearing attaches again
			// after the initial build has already done so.
			Detatch ();
			searchVM.PropertyChanged += SearchNewsfeedPagingVM_PropertyChanged;
			searchVM.OnUIRefreshed += SearchNewsfeedPagingVM_OnUIRefreshed;
			ListView.ItemAppearing += searchVM.HandleItemAppearing;
			ListView.ItemsSource = searchVM?.Data;
		}

		void Detatch()
		{
			searchVM.PropertyChanged -= SearchNewsfeedPagingVM_PropertyChanged;
			searchVM.OnUIRefreshed -= SearchNewsfeedPagingVM_OnUIRefreshed;
			ListView.ItemAppearing -= searchVM.HandleItemAppearing;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing ();
			// Before the first size change nothing is built yet, so the entry and the list are
			// null; the build itself calls Attach once it is done.
			if (searchVM == null)
			{
				return;
			}
			Attach ();
			entry.Focus ();
		}
		protected override void OnDisappearing()
		{
			base.OnDisappearing ();
			Detatch ();
		}

		void SearchNewsfeedPagingVM_OnUIRefreshed (object sender, EventArgs e)
		{
			// Stops the pull-to-refresh spinner once the view model reports the refresh is done.
			ListView.EndRefresh();
		}


		void SearchNewsfeedPagingVM_PropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Data") 
			{
				ListView.ItemsSource = searchVM.Data;
				// An empty result alerts the user and clears the entry. Otherwise the list jumps,
				// without animation, to the first item so new results start at the top.
				if (searchVM.Data.Count == 0) {
					DisplayAlert ("Oops!", "No Challenges were found", "Accept");
					entry.Text = String.Empty;
				} else {
					ListView.ScrollTo (searchVM.Data [0], ScrollToPosition.Start, false);
				}
			}
		}

		Cell createCell()
		{
			var cell = new NewsfeedCell
			{
				WidthRequest=this.Width
			};
			return cell;
		}
	}
}
