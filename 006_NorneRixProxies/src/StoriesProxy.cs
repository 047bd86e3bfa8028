using System;
using System.Threading;
using System.Threading.Tasks;

using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    /// <summary>
    /// The signed-in customer's news feed, paged by the page that the filter names; the request
    /// is the one of NewsFeedStoryProxy.GetAsync.
    /// </summary>
    public static class StoriesProxy
    {
        public static async Task<Response<PagedResult<NewsFeedStory>>> GetForCurrentCustomerAsync
            (NewsFeedStoryListFilter filter, object trackHandle, CancellationToken token = default(CancellationToken))
        {
            if (filter == null)
            {
                throw new ArgumentException("filter");
            }

            return await NewsFeedStoryProxy.GetAsync(filter, filter.PageNumber, filter.PageSize, token);
        }
    }
}
