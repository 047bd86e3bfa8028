/*
 * Loads a paged news feed of stories, fetches the bet that each story refers to, and adds one
 * child view model per bet it finds. RefreshAysnc reloads page 0 and reports the outcome to the
 * base class. FetchNextPageAsync loads the page after the last one loaded. Both go through
 * LoadPageAsync, which updates the shared paging state from each response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorneRix.DataObjects;
using Xamarin;

namespace NorneRix.Framework
{
	public class NewsfeedViewModel : ManagedViewModel
	{
		public const int kDefaultPageSize = 20;

		/// <summary>
		/// The foreground refresh runs every 10 seconds.
		/// </summary>
		protected override TimeSpan ForgroundRefreshRate { get; set; } = new TimeSpan (0, 0, 0, 10);

		/// <summary>
		/// Every page load overwrites this flag, and a failed request sets it to false, so
		/// FetchNextPageAsync does nothing until a later load succeeds.
		/// </summary>
		private bool nextPageExists;
		private int lastPage;
		private bool isFetchingNextPage;
		public Xamarin.Forms.Command PullToRefreshCommand;

		public NewsfeedViewModel ()
		{
			PullToRefreshCommand = new Xamarin.Forms.Command (() => {
				// Already running, discard call
				if (refreshIsInProgress)
					return;
				Refresh ();
			});
		}

		protected override async Task RefreshAysnc ()
		{
			var success = await LoadPageAsync(0);
			RefreshDidSucceed (success);

		}

		public async Task FetchNextPageAsync ()
		{
			if (isFetchingNextPage)
				return;

			if (!nextPageExists)
				return;

			// The flag is cleared in finally, so an exception from the load cannot leave paging
			// blocked for good.
			isFetchingNextPage = true;
			try {
				await LoadPageAsync(lastPage + 1);
			} finally {
				isFetchingNextPage = false;
			}
		}

		private async Task<bool> LoadPageAsync (int page)
		{
			var filter = new DataFilters.NewsFeedStoryListFilter (page, kDefaultPageSize);
			var trackformode = await Insights.TrackFormModeAsync ("Newsfeed");
			var response = await NorneRix.Proxies.StoriesProxy.GetForCurrentCustomerAsync (filter, trackformode);
			if (!response.IsSuccessStatusCode) {
				nextPageExists = false;
				EventLogHelper.ProxyFailedWarning ("StoriesProxy.GetForCurrentCustomerAsync", response);
				return false;
			}

			// The page number comes from the response. If page 2 arrives, lastPage becomes 2 and
			// the next fetch asks for page 3.
			this.nextPageExists = response.Result.NextPageExists;
			this.lastPage = response.Result.PageNumber;


			// Get all betIDs in the feed
			List<string> betIds = response.Result.Items.Select (it => it.BetId).ToList();

			// Fetch all those Bets from the server
			var betsResponce = await NorneRix.Proxies.BetsProxy.GetAsync(
				betIds,
				trackformode);

			if (!betsResponce.IsSuccessStatusCode)
			{
				nextPageExists = false;
				EventLogHelper.ProxyFailedWarning("BetProxy.GetAsync", betsResponce);
				return false;
			}

			foreach (NewsFeedStory story in response.Result.Items)
			{
				// A story whose bet is missing from the bets response is skipped without any
				// error.
				Bet bet = betsResponce.Result.Find(b => b.Id.Equals(story.BetId));
				if (bet != null)
				{
					BetCellViewModel vm = new BetCellViewModel(bet);
					// Publishing is switched off while the child is flagged and added, and
					// switched back on only after it has been added.
					vm.ShouldPublish = false;
					vm.IsInNewsfeed = true;
					AddChildViewModel(vm);
					vm.ShouldPublish = true;
				}
			}

			return true;

		}
	}
}
