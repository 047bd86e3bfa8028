/*
 * Wraps the bet-response HTTP endpoints. Each method builds a relative path, turns it into a
 * request URI with HttpHelper.GetRequestUri, sends a PUT, DELETE, POST or GET through HttpHelper
 * and returns that call's Response wrapper. The write methods check their ids and payload before
 * sending. The list reads check sortOrder and then pass to DoGetAsync, which checks the filter and
 * paging and leaves the query to GetQueryString. Overloads without an include list use
 * ProxySettings.BetResponseIncludeOptions, and no state is kept between calls.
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
    /// <summary>
    /// Static and stateless, so calls share nothing but the ProxySettings include defaults and
    /// HttpHelper itself.
    /// </summary>
    public static class BetResponseProxy
    {
#region Write
        public static async Task<Response<BetResponse>> SetBetResponse
            (string betId, BetResponse response, CancellationToken token = default(CancellationToken))
        {
            // Whitespace-only ids are also rejected, because they would give a path such as "bet/
            // /response". The exception message is the parameter name, not its ParamName.
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }
            if (null == response)
            {
                throw new ArgumentException("response");
            }

            // Default include options become the query, so betId "42" gives "bet/42/response?"
            // followed by those options.
            string include = HttpHelper.GetQueryString(HttpHelper.GetParams(ProxySettings.BetResponseIncludeOptions));
            string urlPart = string.Format("bet/{0}/response?{1}", betId, include);
            string url = HttpHelper.GetRequestUri(urlPart);

            // The bet response is sent as the PUT body through StringContentFactory.Instance, and
            // the server's answer is returned as it is.
            var serverResponse = await HttpHelper.PutAsync<BetResponse>
                (url, StringContentFactory.Instance, response, token);
                
            return serverResponse;
        }
        public static async Task<Response<BetResponse>> SetBetResponse
            (string betId, BetResponse response, List<String> include, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }
            if (null == response)
            {
                throw new ArgumentException("response");
            }
            // An empty include list is rejected rather than replaced by the defaults. Callers who
            // want the defaults must use the overload without include.
            if (null == include || !include.Any())
            {
                throw new ArgumentException("include");
            }

            string queryString = HttpHelper.GetQueryString(HttpHelper.GetParams(include));
            string urlPart = string.Format("bet/{0}/response?{1}", betId, queryString);
            string url = HttpHelper.GetRequestUri(urlPart);

            var serverResponse = await HttpHelper.PutAsync<BetResponse>
                (url, StringContentFactory.Instance, response, token);

            return serverResponse;
        }

        public static async Task<Response> DeleteBetResponse
            (string responseId, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(responseId))
            {
                throw new ArgumentException("responseId");
            }

            // Deletion is addressed by the response id alone, with no bet id in the path.
            string urlPart = string.Format("bet/response/{0}", responseId);
            string url = HttpHelper.GetRequestUri(urlPart);

            return await HttpHelper.DeleteAsync(url, token);
        }

        public static async Task<Response> SetWinnerAsync
            (string responseId, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(responseId))
            {
                throw new ArgumentException("responseId");
            }

            // The response id is not put in this URL; it goes to the POST below as its
            // form-url-encoded body.
            string url = HttpHelper.GetRequestUri("bet/response/won");

            return await HttpHelper.PostAsync(url, FormUrlEncodedContentFactory.Instance, responseId, token);
        }
#endregion Write

#region Read
        public static async Task<Response<PagedResult<BetResponse>>> GetAsync
            (BetResponseListFilter filter, int pageNumber, int pageSize, string sortOrder, 
            CancellationToken token = default(CancellationToken))
        {
            // sortOrder is checked here in each public overload, because DoGetAsync does not check
            // it.
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            return await DoGetAsync
                (filter, 
                pageNumber, 
                pageSize, 
                sortOrder,
                ProxySettings.BetResponseIncludeOptions,
                token);
        }
        public static async Task<Response<PagedResult<BetResponse>>> GetAsync
            (BetResponseListFilter filter, int pageNumber, int pageSize, string sortOrder, 
            List<String> include, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }
            if (null == include || !include.Any())
            {
                throw new ArgumentException("include");
            }

            return await DoGetAsync
                (filter,
                pageNumber,
                pageSize,
                sortOrder,
                include,
                token);
        }

        /// <summary>
        /// Shared by both GetAsync overloads; it checks the values common to them and then issues
        /// one GET.
        /// </summary>
        private static async Task<Response<PagedResult<BetResponse>>> DoGetAsync
            (BetResponseListFilter filter, int pageNumber, int pageSize, string sortOrder, 
            List<String> include, CancellationToken token = default(CancellationToken))
        {
            if (null == filter)
            {
                throw new ArgumentException("filter");
            }
            // Zero passes for pageNumber and for pageSize; only negative values are rejected.
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }
            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }

            string queryString = GetQueryString(filter, pageNumber, pageSize, sortOrder, include);
            string urlPart = string.Format("bet/response?{0}", queryString);
            string url = HttpHelper.GetRequestUri(urlPart);

            return await HttpHelper.GetAsync<PagedResult<BetResponse>>(url, token);
        }
        private static string GetQueryString
            (BetResponseListFilter filter, int pageNumber, int pageSize, string sortOrder,
            List<String> include)
        {
            // Builds the general paging, sort and include parameters first, and the
            // filter-specific fields below are appended after them.
            var parameters = HttpHelper.GetParams(filter, pageNumber, pageSize, sortOrder, include);

            // Blank filter fields are left out entirely rather than sent as empty values. A filter
            // with only BetId "7" adds just one pair, ("BetId", "7").
            if (!String.IsNullOrWhiteSpace(filter.CustomerId))
            {
                parameters.Add(new Tuple<string, string>("CustomerId", filter.CustomerId));
            }
            if (!String.IsNullOrWhiteSpace(filter.BetId))
            {
                parameters.Add(new Tuple<string, string>("BetId", filter.BetId));
            }
            if (!String.IsNullOrWhiteSpace(filter.Criteria))
            {
                parameters.Add(new Tuple<string, string>("Criteria", filter.Criteria));
            }

            // The filter pairs added above end up in the same query string as the general
            // parameters.
            return HttpHelper.GetQueryString(parameters);
        }
#endregion Read
    }
}
