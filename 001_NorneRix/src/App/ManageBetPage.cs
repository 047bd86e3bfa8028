/*
 * Shows one bet followed by its paged responses in a grouped list, logging a view when built and
 * an impression on each appearance. The constructor sets up the title, an Edit toolbar item for
 * the bet's owner and the list control. The list's data, templates and paging hooks are wired only
 * in the first SizeChanged event, once Width has a laid-out value. From then on the
 * ResponsesPagingVM drives loading and pull to refresh, and ends both through its OnUIRefreshed
 * event.
 */
using System;
using NorneRix.Framework;
using Xamarin.Forms;
using NORDEMEX.SDK.Mobile.Shared.Helpers;
using NorneRix.DataObjects;

namespace NorneRix.App
{
	public class ManageBetPage : ContentPage
	{
        protected FormsContentFeedListView ListView { get; set; }

		private BetVM betVM;
		private ActivityIndicator indicator;

		private ResponsesPagingVM responsesVM;

        public ManageBetPage(BetVM betVM)
		{
			this.betVM = betVM;
			BindingContext = betVM;
			this.betVM.RalviBex.LogHit(BetHitType.Viewed);
            Title = betVM.Content.Title.Text;

            SizeChanged += ManageBetPage_SizeChanged;

            // The Edit item is added only when the bet's customer id equals the id of
            // AppMain.Customer.
            if (betVM.Bet.CustomerId == AppMain.Customer.Id)
            {
                var editButton = new ToolbarItem();
                editButton.Text = "Edit";

                // Editing reuses CreateChallengePage with an EditChallengeViewModel built from
                // this bet, pushed as the new detail page.
                editButton.Command = new Command(async _ =>
                {
                    var editChallengevm = new EditChallengeViewModel(betVM); //vm
                    editChallengevm.Title = (string)betVM.Bet.Title.Text; //form
                    var page = new CreateChallengePage(editChallengevm); //page
                    await NavigationHelper.SetDetailPageAsync(page, NavTransitionStyle.Push);
                });

                this.ToolbarItems.Add(editButton);
            }
			// Width is not laid out yet at this point, so the row height set here is replaced in
			// ManageBetPage_SizeChanged.
			ListView = new FormsContentFeedListView
			{
				HorizontalOptions=LayoutOptions.Fill,
				VerticalOptions=LayoutOptions.FillAndExpand,
				BackgroundColor=Color.Transparent,
				RowHeight=(int)Width,
				SeparatorVisibility = SeparatorVisibility.None
			};
			ListView.ShouldAutoPlayVideos = true; 
		}

        /// <summary>
        /// Runs once, when the width is known: the list shows the bet (an untitled group) and then
        /// its responses (the "Responses" group, headed by the sort buttons).
        /// </summary>
        async private void ManageBetPage_SizeChanged(object sender, EventArgs e)
        {
            // Unsubscribing first makes later resizes skip this setup, so the view model and its
            // event handlers are created only once.
            SizeChanged -= ManageBetPage_SizeChanged;
            // responsesVM must exist before the header template is assigned, because createHeader
            // hands it to every header cell.
            responsesVM = new ResponsesPagingVM(betVM);
            responsesVM.OnUIRefreshed += ResponsesVM_OnUIRefreshed;
            ListView.RowHeight = (int)Width;
            ListView.IsGroupingEnabled = true;
            ListView.ItemTemplate = new DataTemplate(createCell);
            ListView.GroupHeaderTemplate = new DataTemplate(createHeader);
            // The array always holds exactly two groups and captures the current Data reference. A
            // replaced Data object is shown only after the PropertyChanged handler below rebuilds
            // the array.
            ListView.ItemsSource = new[] { new GroupedCollection<IChallangeContent> { betVM }, responsesVM.Data };
            responsesVM.PropertyChanged += (s, e1) => { if (e1.PropertyName == "Data") ListView.ItemsSource = new[] { new GroupedCollection<IChallangeContent> { betVM }, responsesVM.Data }; };
            ListView.ItemAppearing += responsesVM.HandleItemAppearing;
            ListView.RefreshCommand = responsesVM.PullToRefreshCommand;
            ListView.IsPullToRefreshEnabled = true;
            indicator = new ActivityIndicator { Color = AppMasterStyle.NewsfeedActivityColor, IsRunning = true };
            // Both views share the single Grid cell. The list is added after the indicator, so it
            // is drawn above it, and the indicator is hidden once a refresh completes.
            Content = new Grid { Children = { indicator, ListView } };
        }

        private void ResponsesVM_OnUIRefreshed(object sender, EventArgs e)
        {
            ListView.EndRefresh();
            indicator.IsVisible = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The page is bound to its bet: each appearance logs an impression.
            var betVM = BindingContext as BetVM;
            if (betVM != null)
            {
                betVM.RalviBex.LogHit(BetHitType.Impression);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        Cell createCell()
        {
            // Cells are square: width and height both follow the page width, matching the
            // RowHeight set from Width.
            var cell = new ChallangeContentCell() { WidthRequest = Width };
            cell.Height = Width;
            return cell;
        }

        Cell createHeader()
        {
            return new GroupHeaderCell() { ResponsesVM = responsesVM };
        }
    }
}
