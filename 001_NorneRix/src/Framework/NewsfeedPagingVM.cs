/*
 * Loads pages of newsfeed stories for the signed-in customer and turns each one into a BetVM. The
 * constructor queues a first Refresh on the main thread. LoadPageAsync overrides the base page
 * loader: it filters by AppMain.Customer.Id, fetches one page through NewsFeedStoryProxy with
 * BetHelperVM's sort order, and wraps each story's bet, copying its sponsored and trending flags.
 */
using System;
using Xamarin.Forms;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.Proxies;

namespace NorneRix.Framework
{
	public class NewsfeedPagingVM : AbstractPagingVM<BetVM>
	{
		public NewsfeedPagingVM ()
		{
            // A constructor cannot await, so the first Refresh is queued here and starts only
            // after construction has returned.
            Device.BeginInvokeOnMainThread(async ()  => {
                await Refresh();
            });
		}

		protected async override Task<GroupedCollection<BetVM>> LoadPageAsync (int pageNum, int pageSize)
		{
			var filter = new NewsFeedStoryListFilter {
				CustomerId = AppMain.Customer.Id
			};
			var response = await NewsFeedStoryProxy.GetAsync (filter, pageNum, pageSize, BetHelperVM.StortByBackendRequest);
			if (!response.IsSuccessStatusCode) {
				EventLogHelper.ProxyFailedWarning ("NewsFeedStoryProxy.GetAsync", response);
				// A failed request is logged and returns null, not an empty collection.
				return null;
			}

            var items = new GroupedCollection<BetVM>();
			foreach (var nfStory in response.Result.Items) {
				var bet = nfStory.Bet;
				var betVM = new BetVM (bet);
				betVM.NewsfeedItem.IsNewsfeedItem=true;
                betVM.NewsfeedItem.IsFeatured = nfStory.IsSponsored;
                betVM.NewsfeedItem.IsTrending = nfStory.IsTrending;
				if (betVM.NewsfeedItem.IsNewsfeedItem)
					items.Add (betVM);
				else {
					Console.WriteLine(string.Format("Invalid for newsfeed [id: {0}] [title: {1}]", 
																					betVM.Bet.Id,
																					betVM.Bet.Title.Text)
					);
				}
			}

			return items;
		}
	}
}
