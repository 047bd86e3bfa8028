/*
 * Fetches one page of the current user's news feed stories over HTTP. Each of the three public
 * GetAsync overloads passes its arguments to DoGetAsync. They differ in whether the caller
 * supplies a sort order and an include list. DoGetAsync checks the filter and paging values,
 * builds a query string and sends a GET to "me/newsfeed". The query holds HttpHelper's common
 * parameters plus Criteria when it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    public static class NewsFeedStoryProxy
    {
        public static async Task<Response<PagedResult<NewsFeedStory>>> GetAsync(NewsFeedStoryListFilter filter, int pageNumber, int pageSize, CancellationToken token = default(CancellationToken))
        {
            // Sort order is left null here, and the include list comes from
            // ProxySettings.NewsFeedStoryIncludeOptions.
            return await DoGetAsync(filter, pageNumber, pageSize, null, ProxySettings.NewsFeedStoryIncludeOptions, token);
        }

        public static async Task<Response<PagedResult<NewsFeedStory>>> GetAsync(NewsFeedStoryListFilter filter, int pageNumber, int pageSize, string sortOrder, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                // A null, empty or whitespace sort order is rejected; callers wanting no sort
                // order use the first overload.
                throw new ArgumentException("sortOrder");
            }

            return await DoGetAsync(filter, pageNumber, pageSize, sortOrder, ProxySettings.NewsFeedStoryIncludeOptions, token);
        }

        public static async Task<Response<PagedResult<NewsFeedStory>>> GetAsync(NewsFeedStoryListFilter filter, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            // An explicit include list must be non-null and hold at least one entry; the overloads
            // without it use the ProxySettings default.
            if (include == null || !include.Any())
            {
                throw new ArgumentException("include");
            }

            return await DoGetAsync(filter, pageNumber, pageSize, sortOrder, include, token);
        }

        private static async Task<Response<PagedResult<NewsFeedStory>>> DoGetAsync(NewsFeedStoryListFilter filter, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token = default(CancellationToken))
        {
            if (filter == null)
            {
                throw new ArgumentException("filter");
            }

            // Zero passes for both pageNumber and pageSize; only negative values throw.
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }

            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }

            string queryString = GetQueryString(filter, pageNumber, pageSize, sortOrder, include);
            // The query string follows "me/newsfeed?", and HttpHelper.GetRequestUri receives that
            // relative path.
            string requestUri = HttpHelper.GetRequestUri(string.Format("me/newsfeed?{0}", queryString));
            return await HttpHelper.GetAsync<PagedResult<NewsFeedStory>>(requestUri, token);
        }

        private static string GetQueryString(NewsFeedStoryListFilter filter, int pageNumber, int pageSize, string sortOrder, List<string> include)
        {
            // common params
            var requestParams = HttpHelper.GetParams(filter, pageNumber, pageSize, sortOrder, include);

            // news feed story specific params
            if (filter.Criteria != null)
            {
                // Only a null Criteria is skipped, so an empty string is still added as a
                // parameter.
                requestParams.Add(new Tuple<string, string>("Criteria", filter.Criteria));
            }

            return HttpHelper.GetQueryString(requestParams);
        }
    }
}
