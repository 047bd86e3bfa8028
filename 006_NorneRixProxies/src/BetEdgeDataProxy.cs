/*
 * Wraps two requests on the current user's bet edge data: fetching the list with GET and marking
 * one bet as seen with PUT. Each builds its address with HttpHelper.GetRequestUri from a path
 * relative to "me/betedgedata". Each passes the caller's cancellation token straight through and
 * awaits HttpHelper's response unchanged.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;


namespace NorneRix.Proxies
{
    public static class BetEdgeDataProxy
    {
        public static async Task<Response<List<BetEdgeData>>> GetAsync(BetEdgeDataListFilter filter, CancellationToken token = default(CancellationToken))
        {
            if (filter == null)
            {
                throw new ArgumentException("filter");
            }

            string url = HttpHelper.GetRequestUri("me/betedgedata");

            return await HttpHelper.GetAsync<List<BetEdgeData>>(url, token);
        }

        public static async Task<Response> AcknowledgeAsync(string betId, CancellationToken token = default(CancellationToken))
        {
            // A null, empty or whitespace-only id is rejected before any request is made, so
            // "betId=" is never sent without a value.
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            // The id goes into the query string exactly as given, e.g. "42" gives
            // "me/betedgedata/seen?betId=42".
            string url = HttpHelper.GetRequestUri(string.Format("me/betedgedata/seen?betId={0}", betId));

            return await HttpHelper.PutAsync(url, token);
        }
    }
}
