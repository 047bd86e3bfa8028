/*
 * Shows a modal page of comments on a response, with an entry for posting a new one.
 * ResponseCommentsPagingVM supplies the list's items and refresh command, and pages through
 * ItemAppearing. Attach wires its events and the list's, and Detatch removes them as the page
 * appears and disappears. A refresh signal from the view model ends pull-to-refresh and hides the
 * loading indicator. Posting a comment closes the modal, and tapping a comment opens its creator's
 * profile.
 */
using System;
using System.ComponentModel;
using Xamarin;
using Xamarin.Forms;

using NorneRix.Framework;
using NorneRix.DataObjects;

namespace NorneRix.App
{
	public class ResponseCommentsPage : ContentPage
	{
		private BetResponse betResponse;
		private ContentViewModel contentVM;
		private ResponseCommentsPagingVM responseCommentsPagingVM;
		
		private ListView ListView { get; set; }
		
		private ActivityIndicator indicator;
		private Entry entry;

		public ResponseCommentsPage (ContentViewModel contentViewModel)
		{
			contentVM = contentViewModel;
			Title = "Comments";

			var toolbarItem = new ToolbarItem (string.Empty, ResourceHelper.GetImageName("newsFeedCommentsPanel", "white_close_button"), () => 
			                                   {
				// Closes the modal without posting.
				NavigationHelper.PopModalAsync();
			}, ToolbarItemOrder.Primary, 0);
			
			ToolbarItems.Add (toolbarItem);

			BackgroundColor = Color.FromRgb(234, 234, 234);

			ListView = new ListView();
			ListView.HorizontalOptions = LayoutOptions.Fill;
			ListView.VerticalOptions = LayoutOptions.Fill;

			ListView.BackgroundColor = Color.Transparent;
			ListView.HasUnevenRows = true;
			ListView.SeparatorVisibility = SeparatorVisibility.None;
			ListView.SeparatorColor = Color.FromRgb(184, 184, 184);

			responseCommentsPagingVM = new ResponseCommentsPagingVM(contentVM.response);
			ListView.ItemTemplate = new DataTemplate(createCell);
			ListView.RefreshCommand = responseCommentsPagingVM.PullToRefreshCommand;
			ListView.IsPullToRefreshEnabled = true;

			indicator = new ActivityIndicator { Color = AppMasterStyle.NewsfeedActivityColor, IsRunning = true };

			var stackActivityIndicator = new StackLayout 
			{ 
				BackgroundColor = Color.Transparent, 
				Children = 
				{ 
					indicator 
 				} 
			};
			
			var activityIndicatorLayout = new ContentView 
			{  
				Content               = stackActivityIndicator, 
				HorizontalOptions     = LayoutOptions.FillAndExpand, 
				VerticalOptions       = LayoutOptions.Center,
				BackgroundColor       = Color.Transparent
			};

			entry = new Entry { Placeholder = "Add comment" };

			entry.Completed += async delegate 
			{
				// Blank or whitespace-only text is ignored and nothing is sent.
				if (string.IsNullOrWhiteSpace(entry.Text))
				{
					return;
				}
				
				var hud = DependencyService.Get<IHudService>();
				hud.ShowHud("Loading...");

				// The hit is logged and the modal closed only after the post call completes.
				await contentVM.SendTextPostAsync(entry.Text);

				contentViewModel.LogHit(BetResponseHitType.CommentPosted);				
				hud.HideHud();
				NavigationHelper.PopModalAsync();
			};

			// Row 0 sizes to the entry; the indicator and the list share row 1, with the list
			// added last and drawn over the indicator.
			Content = new Grid
			{ 
				Padding = new Thickness(0), 
				RowSpacing = 0,
				ColumnSpacing = 0,
				RowDefinitions = 
				{ 
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = new GridLength (1, GridUnitType.Star) }
				},
				Children = 
				{ 
					{ activityIndicatorLayout, 0, 1 }, 
					{ ListView, 0, 1 }, 
					{ entry, 0, 0 }
				} 
			};

			// When the view model already holds comments, a refresh starts at once rather than
			// waiting for a pull.
			if (responseCommentsPagingVM.Data.Count > 0)
			{
				responseCommentsPagingVM.PullToRefreshCommand.Execute(null);
			}

			Attach ();
		}
		
		private void Attach()
		{
			// Calls Detatch first so that calls from both the constructor and OnAppearing don't
			// subscribe the handlers twice.
			Detatch ();

			responseCommentsPagingVM.PropertyChanged += ResponseCommentsPagingVM_PropertyChanged;
			responseCommentsPagingVM.OnUIRefreshed += ResponseCommentsPagingVM_OnUIRefreshed;
			ListView.ItemSelected += HandleItemSelected;
			ListView.ItemAppearing += responseCommentsPagingVM.HandleItemAppearing;

			ListView.ItemsSource = responseCommentsPagingVM == null ? null : responseCommentsPagingVM.Data;
			// With items already present the spinner is hidden; otherwise it stays until
			// OnUIRefreshed fires.
			if (responseCommentsPagingVM?.Data?.Count > 0)
			{
				indicator.IsVisible = false;
			}
		}
		
		private void Detatch()
		{
			responseCommentsPagingVM.PropertyChanged -= ResponseCommentsPagingVM_PropertyChanged;
			responseCommentsPagingVM.OnUIRefreshed -= ResponseCommentsPagingVM_OnUIRefreshed;
			ListView.ItemSelected -= HandleItemSelected;
			ListView.ItemAppearing -= responseCommentsPagingVM.HandleItemAppearing;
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
		
		void ResponseCommentsPagingVM_OnUIRefreshed(object sender, EventArgs e)
		{
			ListView.EndRefresh();
			indicator.IsVisible = false;
		}
		
		void ResponseCommentsPagingVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The list keeps showing the old collection unless ItemsSource is reassigned when Data
			// is replaced.
			if (e.PropertyName == "Data")
			{			
				ListView.ItemsSource = responseCommentsPagingVM.Data;
			}
		}

		private Cell createCell() 
		{
			var cell = new CommentsCell ();

			return cell;
		}

		/// <summary>
		/// Clears the selection so the same row can be tapped again. That raises this event again
		/// with a null item, which the null check skips, while a non-null item opens its creator's
		/// profile.
		/// </summary>
		void HandleItemSelected (object sender, SelectedItemChangedEventArgs e)
		{
			(sender as ListView).SelectedItem = null;

			var data = e.SelectedItem as ContentViewModel;

			if (data != null)     
			{
				var viewModel = new CustomerViewModel(data.Creator);
				var viewProfilePage = new ViewProfilePage(viewModel);

				NavigationHelper.SetDetailPageAsync(viewProfilePage, NavTransitionStyle.Push);
			}
		}
	}
}
