/*
 * Wraps the server's like endpoints for bets and bet responses: liking, unliking, and paging
 * through the likes. Each public method checks its arguments, builds a relative action path, has
 * HttpHelper turn it into a request URI, and awaits the matching HTTP verb, returning HttpHelper's
 * Response unchanged. Liking and unliking use the same path and differ only in POST versus DELETE.
 * The listing methods come in pairs: one supplies ProxySettings.LikeIncludeOptions, the other
 * requires a caller list, and both pass through a private helper that checks the id and paging and
 * appends a query string. No state is kept between calls.
 */
namespace NorneRix.Proxies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using NorneRix.Communication;
    using NorneRix.DataObjects;

    public static class LikeProxy
    {
        #region Bet

        public static async Task<Response> LikeBetAsync(
            string betId,
            CancellationToken token = default(CancellationToken))
        {
            // Because the method is async, this ArgumentException is stored in the returned Task
            // and surfaces when the caller awaits it, not at the call itself.
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }
            // For betId "42" this yields "bet/42/like", the same path UnlikeBetAsync uses.
            var action = string.Format("bet/{0}/like", betId);
            var uri = HttpHelper.GetRequestUri(action);
            // POST on the like path adds the like; the result carries no payload type.
            Response result = await HttpHelper.PostAsync(uri, token);
            return result;
        }


        public static async Task<Response> UnlikeBetAsync(
            string betId,
            CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }
            var action = string.Format("bet/{0}/like", betId);
            var uri = HttpHelper.GetRequestUri(action);
            // DELETE on the same path removes the like, so only the verb separates the two
            // operations.
            Response result = await HttpHelper.DeleteAsync(uri, token);
            return result;
        }


        public static async Task<Response<PagedResult<BetLike>>> GetBetLikesAsync(
            string betId,
            int pageNumber,
            int pageSize,
            string sortOrder,
            CancellationToken token = default(CancellationToken))
        {
            // sortOrder is checked only in the public overloads; the shared helper does not check
            // it, so any new caller of the helper must check it too.
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }
            // The configured default include list is passed on without the non-empty check that
            // the other overload applies to a caller's list.
            var result = await DoGetBetLikesAsync(
                betId,
                pageNumber,
                pageSize,
                sortOrder,
                ProxySettings.LikeIncludeOptions,
                token);
            return result;
        }


        public static async Task<Response<PagedResult<BetLike>>> GetBetLikesAsync(
            string betId,
            int pageNumber,
            int pageSize,
            string sortOrder,
            List<string> include,
            CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }
            // A null or empty list is rejected here; callers wanting the default includes use the
            // overload without this parameter.
            if (include == null || !include.Any())
            {
                throw new ArgumentException("include");
            }
            var result = await DoGetBetLikesAsync(betId, pageNumber, pageSize, sortOrder, include, token);
            return result;
        }


        static async Task<Response<PagedResult<BetLike>>> DoGetBetLikesAsync(
            string betId,
            int pageNumber,
            int pageSize,
            string sortOrder,
            List<string> include,
            CancellationToken token = default(CancellationToken))
        {
            // The id and paging checks live here so that both public overloads get them. Zero
            // passes for pageNumber and pageSize; only negative values are rejected.
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }
            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }
            // GetParams collects paging, sort and include values, and GetQueryString formats them
            // for the text after "?".
            var arguments = HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include);
            var queryString = HttpHelper.GetQueryString(arguments);
            // For betId "42" the action becomes "bet/42/like?" followed by that query string.
            var action = string.Format("bet/{0}/like?{1}", betId, queryString);
            var uri = HttpHelper.GetRequestUri(action);
            // The JSON body is read as a PagedResult of BetLike, wrapped in HttpHelper's Response.
            var result = await HttpHelper.GetAsync<PagedResult<BetLike>>(uri, token);
            return result;
        }

        #endregion

        #region Bet Response

        public static async Task<Response> LikeBetResponseAsync(
            string responseId,
            CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(responseId))
            {
                throw new ArgumentException("responseId");
            }
            // Bet responses have their own path, "bet/response/{id}/like", shared by like and
            // unlike just as for bets.
            var uri = HttpHelper.GetRequestUri(string.Format("bet/response/{0}/like", responseId));
            Response result = await HttpHelper.PostAsync(uri, token);
            return result;
        }


        public static async Task<Response> UnlikeBetResponseAsync(
            string responseId,
            CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(responseId))
            {
                throw new ArgumentException("responseId");
            }
            var uri = HttpHelper.GetRequestUri(string.Format("bet/response/{0}/like", responseId));
            // DELETE on the response path removes the like; validation matches the bet methods.
            Response result = await HttpHelper.DeleteAsync(uri, token);
            return result;
        }


        public static async Task<Response<PagedResult<BetLike>>> GetBetResponseLikesAsync(
            string responseId,
            int pageNumber,
            int pageSize,
            string sortOrder,
            CancellationToken token = default(CancellationToken))
        {
            // As with the bet listing, sortOrder is checked before delegating, because the helper
            // does not check it.
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }
            var result = await DoGetBetResponseLikesAsync(
                responseId,
                pageNumber,
                pageSize,
                sortOrder,
                ProxySettings.LikeIncludeOptions,
                token);
            return result;
        }


        public static async Task<Response<PagedResult<BetLike>>> GetBetResponseLikesAsync(
            string responseId,
            int pageNumber,
            int pageSize,
            string sortOrder,
            List<string> include,
            CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }
            // A caller-supplied include list must contain at least one entry.
            if (include == null || !include.Any())
            {
                throw new ArgumentException("include");
            }
            var result = await DoGetBetResponseLikesAsync(responseId, pageNumber, pageSize, sortOrder, include, token);
            return result;
        }


        /// <summary>
        /// Mirrors DoGetBetLikesAsync with the response path. Likes on responses are also read as
        /// BetLike items.
        /// </summary>
        static async Task<Response<PagedResult<BetLike>>> DoGetBetResponseLikesAsync(
            string responseId,
            int pageNumber,
            int pageSize,
            string sortOrder,
            List<string> include,
            CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(responseId))
            {
                throw new ArgumentException("responseId");
            }
            // Zero is accepted for pageNumber and pageSize; only negative values are rejected.
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }
            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }
            var arguments = HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include);
            var queryString = HttpHelper.GetQueryString(arguments);
            // For responseId "7" the action becomes "bet/response/7/like?" followed by the query
            // string.
            var action = string.Format("bet/response/{0}/like?{1}", responseId, queryString);
            var uri = HttpHelper.GetRequestUri(action);
            var result = await HttpHelper.GetAsync<PagedResult<BetLike>>(uri, token);
            return result;
        }

        #endregion
    }
}
