/*
 * Fetches bet suggestions by turning the relative path into a request URI and passing it, with the
 * caller's cancellation token, to a typed GET that returns a Response wrapper.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    public static class BetSuggestionProxy
    {
        public static async Task<Response<List<BetSuggestion>>> GetAsync(CancellationToken token = default(CancellationToken))
        {
            var requestUriString = HttpHelper.GetRequestUri("bet/suggestion");
            return await HttpHelper.GetAsync<List<BetSuggestion>>(requestUriString, token);
        }
    }
}
