/*
 * Wraps HTTP calls to a hits service, writing and reading hit records for single bets, batches of
 * bets, bet responses and campaigns. Each method builds a relative path, passes it with
 * ProxySettings.HitsDirectory to HttpHelper.GetRequestUri, then sends it to
 * ProxySettings.HitsServiceBaseUri. Writes go through HttpHelper.PostAsync with the payload
 * serialized by StringContentFactory.Instance; reads go through HttpHelper.GetAsync typed to the
 * expected body. Every member is static and the class holds no state, so all calls share only the
 * ProxySettings values. Batch reads send their ids as repeated query parameters built by
 * GetQueryString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    public class HitProxy
    {
        /// <summary>
        /// Posts one bet's hits to bet/{betId}/hits; a null, empty or whitespace id throws
        /// ArgumentException before any request is built, while the hits object itself is not
        /// checked.
        /// </summary>
        public static async Task<Response> CreateAsync(string betId, BetHits hits, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            var requestUri = HttpHelper.GetRequestUri(string.Format("bet/{0}/hits", betId), ProxySettings.HitsDirectory);
            return await HttpHelper.PostAsync(ProxySettings.HitsServiceBaseUri, requestUri, StringContentFactory.Instance, hits, token);
        }

        /// <summary>
        /// Sends the whole dictionary, keyed by bet id, as one body to bets/hits; null or empty
        /// input throws first, so no empty batch reaches the service.
        /// </summary>
        public static async Task<Response> CreateAsync(Dictionary<string, BetHits> items, CancellationToken token = default(CancellationToken))
        {
            if (items == null || !items.Any())
            {
                throw new ArgumentException("hits");
            }

            var requestUri = HttpHelper.GetRequestUri("bets/hits", ProxySettings.HitsDirectory);
            return await HttpHelper.PostAsync(ProxySettings.HitsServiceBaseUri, requestUri, StringContentFactory.Instance, items, token);
        }

        /// <summary>
        /// Reads from the same path the single-bet CreateAsync posts to, so a create followed by a
        /// get on one id targets one resource.
        /// </summary>
        public static async Task<Response<BetHits>> GetBetHitsAsync(string betId, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            var requestUri = HttpHelper.GetRequestUri(string.Format("bet/{0}/hits", betId), ProxySettings.HitsDirectory);
            return await HttpHelper.GetAsync<BetHits>(ProxySettings.HitsServiceBaseUri, requestUri, token);
        }

        /// <summary>
        /// The ids sequence is enumerated once by Any here and again inside GetQueryString, so a
        /// lazily built sequence is evaluated twice.
        /// </summary>
        public static async Task<Response<Dictionary<string, BetHits>>> GetBetHitsAsync(IEnumerable<string> ids, CancellationToken token = default(CancellationToken))
        {
            if (ids == null || !ids.Any())
            {
                throw new ArgumentException("ids");
            }

            var query = GetQueryString(ids);
            // For ids ["a","b"], GetQueryString yields two ("ids", x) pairs, and the helper's
            // query string is appended after "bets/hits?".
            var requestUri = HttpHelper.GetRequestUri(string.Format("bets/hits?{0}", query), ProxySettings.HitsDirectory);
            return await HttpHelper.GetAsync<Dictionary<string, BetHits>>(ProxySettings.HitsServiceBaseUri, requestUri, token);
        }

        /// <summary>
        /// Same shape as the bet overload but addressed by bet response id under
        /// bet/response/{id}/hits and carrying a Hits object rather than BetHits.
        /// </summary>
        public static async Task<Response> CreateAsync(string betResponseId, Hits hit, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betResponseId))
            {
                throw new ArgumentException("betResponseId");
            }

            var requestUri = HttpHelper.GetRequestUri(string.Format("bet/response/{0}/hits", betResponseId), ProxySettings.HitsDirectory);
            return await HttpHelper.PostAsync(ProxySettings.HitsServiceBaseUri, requestUri, StringContentFactory.Instance, hit, token);
        }

        /// <summary>
        /// Unlike the bet batch overload, this one runs no null or empty check, so the dictionary
        /// is passed to PostAsync as given.
        /// </summary>
        public static async Task<Response> CreateAsync(Dictionary<string, Hits> hits, CancellationToken token = default(CancellationToken))
        {
            var requestUri = HttpHelper.GetRequestUri("bets/responses/hits", ProxySettings.HitsDirectory);
            return await HttpHelper.PostAsync(ProxySettings.HitsServiceBaseUri, requestUri, StringContentFactory.Instance, hits, token);
        }

        public static async Task<Response<Hits>> GetBetResponseHitsAsync(string betResponseId, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betResponseId))
            {
                throw new ArgumentException("betResponseId");
            }

            var requestUri = HttpHelper.GetRequestUri(string.Format("bet/response/{0}/hits", betResponseId), ProxySettings.HitsDirectory);
            return await HttpHelper.GetAsync<Hits>(ProxySettings.HitsServiceBaseUri, requestUri, token);
        }

        /// <summary>
        /// Mirrors the bet batch read but targets bets/responses/hits and deserializes into a
        /// dictionary of Hits.
        /// </summary>
        public static async Task<Response<Dictionary<string, Hits>>> GetBetResponseHitsAsync(IEnumerable<string> ids, CancellationToken token = default(CancellationToken))
        {
            if (ids == null || !ids.Any())
            {
                throw new ArgumentException("ids");
            }

            var query = GetQueryString(ids);
            var requestUri = HttpHelper.GetRequestUri(string.Format("bets/responses/hits?{0}", query), ProxySettings.HitsDirectory);
            return await HttpHelper.GetAsync<Dictionary<string, Hits>>(ProxySettings.HitsServiceBaseUri, requestUri, token);
        }

        /// <summary>
        /// campaignId is inserted into the path as given, with no blank check like the bet and
        /// response methods apply.
        /// </summary>
        public static async Task<Response> CreateCampaignHitAsync(string campaignId, BetHits hits, CancellationToken token = default(CancellationToken))
        {
            var requestUri = HttpHelper.GetRequestUri(string.Format("campaign/{0}/hits", campaignId), ProxySettings.HitsDirectory);
            return await HttpHelper.PostAsync(ProxySettings.HitsServiceBaseUri, requestUri, StringContentFactory.Instance, hits, token);
        }

        public static async Task<Response> CreateCampaignHitsAsync(Dictionary<string, BetHits> hits, CancellationToken token = default(CancellationToken))
        {
            var requestUri = HttpHelper.GetRequestUri("campaigns/hits", ProxySettings.HitsDirectory);
            return await HttpHelper.PostAsync(ProxySettings.HitsServiceBaseUri, requestUri, StringContentFactory.Instance, hits, token);
        }

        /// <summary>
        /// Produces one ("ids", id) pair per element in input order, keeping duplicates; encoding
        /// and joining are left to HttpHelper.GetQueryString.
        /// </summary>
        private static string GetQueryString(IEnumerable<string> ids)
        {
            var queryParameters = new List<Tuple<string, string>>();
            queryParameters.AddRange(ids.Select(id => new Tuple<string, string>("ids", id.ToString())));
            return HttpHelper.GetQueryString(queryParameters);
        }
    }
}
