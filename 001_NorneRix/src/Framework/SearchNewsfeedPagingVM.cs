/*
 * Searches newsfeed stories by text for the current customer and turns each story into a BetVM
 * marked as a newsfeed item. SearchFor stores the text and awaits Refresh, so each later page load
 * reuses the same criteria. Each page takes two requests: the story page, then one batch fetch of
 * the bets those stories point to. If either request fails the page is null, and an empty story
 * page gives an empty collection.
 */
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorneRix.Framework
{
	public class SearchNewsfeedPagingVM : AbstractPagingVM<BetVM>
	{
		public SearchNewsfeedPagingVM()
		{
		}

		string searchString { get; set; }

		public async Task SearchFor(string searchString)
		{
			this.searchString = searchString;

			await Refresh();
		}

		protected override async Task<GroupedCollection<BetVM>> LoadPageAsync(int pageNum, int pageSize)
		{
			var filter = new NewsFeedStoryListFilter()
			{
				CustomerId = AppMain.Customer.Id,
				Criteria = searchString
			};

			var response = await NewsFeedStoryProxy.GetAsync(filter, pageNum, pageSize, BetHelperVM.StortByBackendRequest);

			if (!response.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("NewsFeedStoryProxy.GetAsync", response);
				return null;
			}

			var result = new GroupedCollection<BetVM>();

			if (response.Result.Items == null || response.Result.Items.Count == 0)
				return result;

			List<string> betIds = response.Result.Items.Select(it => it.BetId).ToList();

			// One request fetches the bets for all stories on the page.
			Response<List<Bet>> betsResponse = await BetProxy.GetAsync(betIds);

			if (!betsResponse.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("BetProxy.GetAsync", betsResponse);
				return null;
			}
			foreach (var story in response.Result.Items)
			{
				// Results follow story order, not the order the bets arrive in; if ids repeat, the
				// first matching bet is used.
				var bet = betsResponse.Result.FirstOrDefault(b => b.Id.Equals(story.BetId));
				var betVM = new BetVM(bet);

				betVM.NewsfeedItem.IsNewsfeedItem = true;
				betVM.NewsfeedItem.IsSponsored = story.IsSponsored;
				betVM.NewsfeedItem.IsTrending = story.IsTrending;

				if (betVM.NewsfeedItem.IsNewsfeedItem)
					result.Add(betVM);
			}
			return result;
		}
	}
}
