/*
 * Pages comment posts for one bet: each page comes from PostProxy by the bet's Id, and every post
 * is wrapped in a ContentViewModel. The first load is queued on the main thread at construction,
 * and RefreshPosts repeats it.
 */
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class CommentsPagingVM : AbstractPagingVM<ContentViewModel>
    {
        BetVM betVM;

        public CommentsPagingVM(BetVM betVM)
        {
            this.betVM = betVM;
            // A constructor cannot await, so the first Refresh is queued here; betVM is set
            // beforehand because LoadPageAsync reads its Bet.Id.
            Device.BeginInvokeOnMainThread(async () =>
            { 
                await Refresh();
            });
        }

        /// <summary>
        /// Reloads the posts from the first page.
        /// </summary>
        public async void RefreshPosts()
        {
            await Refresh();
        }

        protected override async Task<GroupedCollection<ContentViewModel>> LoadPageAsync(int pageNum, int pageSize)
        {
            var response = await PostProxy.GetBetPostsAsync(this.betVM.Bet.Id, pageNum, pageSize);

            if (!response.IsSuccessStatusCode)
            {
                EventLogHelper.ProxyFailedWarning("PostProxy.GetAsync", response, this.betVM.Bet.Id);
                // A failed request is logged with the bet Id and gives null, not an empty
                // collection.
                return null;
            }

            var posts = response.Result.Items;
            var collection = new GroupedCollection<ContentViewModel>();

            foreach (var post in posts)
            {
                ContentViewModel model = new ContentViewModel(post);
                collection.Add(model);
            }

            return collection;
        }
    }
}
