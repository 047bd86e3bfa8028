namespace NorneRix.Proxies
{
    using NorneRix.Communication;
    using NorneRix.DataObjects;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    ///     The vote proxy.
    /// </summary>
    public static class VoteProxy
    {
        /// <summary>
        /// This API casts an UP vote to a bet
        /// </summary>
        /// <param name="betId">The ID of the bet</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        public static async Task<Response> VoteBetUpAsync(string betId, CancellationToken token= default (CancellationToken))
        {
            // Voting posts with no body; the bet id in the path is the only input. A blank id
            // throws before any request is built, so no call reaches the server.
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            // The up-vote post and the up-vote list share this path. Only the HTTP method and the
            // query string tell them apart.
            var request = string.Format("bet/{0}/voteUp", betId);

            // GetRequestUri turns the relative path into the full request address. Every call in
            // this class goes through it.
            var requestUrl = HttpHelper.GetRequestUri(request);

            // The result is passed back as a Response, and server failures surface as the
            // exception noted above.
            return await HttpHelper.PostAsync(requestUrl, token);
        }

        /// <summary>
        /// This API casts a DOWN vote to a bet
        /// </summary>
        /// <param name="betId">The ID of the bet</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        public static async Task<Response> VoteBetDownAsync(string betId, CancellationToken token= default (CancellationToken))
        {
            // A blank id throws before any network work is done.
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            // This path is also used for the GET that lists down votes.
            var request = string.Format("bet/{0}/voteDown", betId);

            var requestUrl = HttpHelper.GetRequestUri(request);

            return await HttpHelper.PostAsync(requestUrl, token);
        }

        /// <summary>
        /// Retrieves a list of votes UP for a given bet
        /// </summary>
        /// <param name="betId">The ID of the bet</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        /// <returns>PagedResult of BetVoteUp</returns>
        public static async Task<Response<PagedResult<BetVoteUp>>> GetBetVotesUpAsync(string betId, int pageNumber, int pageSize, string sortOrder, CancellationToken token= default (CancellationToken))
        {
            // The sort order is checked before the private method is called. A blank sort order
            // therefore throws before the id or paging values are looked at. A caller passing
            // several bad arguments sees the sort order error first.
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            // The overload without an include list sends ProxySettings.VoteIncludeOptions.
            // Changing that setting therefore changes the related data returned by every caller
            // that uses this form.
            return await DoGetBetVotesUpAsync(betId, pageNumber, pageSize, sortOrder, ProxySettings.VoteIncludeOptions, token);
        }

        /// <summary>
        /// Retrieves a list of votes UP for a given bet
        /// </summary>
        /// <param name="betId">The ID of the bet</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="include">This argument specifies which relationships to include in the query. eg: ['account','bet']</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        /// <returns>PagedResult of BetVoteUp</returns>
        public static async Task<Response<PagedResult<BetVoteUp>>> GetBetVotesUpAsync(string betId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token= default (CancellationToken))
        {
            // The sort order is checked before the include list, so a call with both missing
            // reports the sort order.
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            // An explicit include list must hold at least one entry. Callers who want no related
            // data, or the default set, use the overload without an include parameter instead of
            // passing an empty list.
            if (include == null || !include.Any())
            {
                throw new ArgumentException("include");
            }

            return await DoGetBetVotesUpAsync(betId, pageNumber, pageSize, sortOrder, include, token);
        }

        /// <summary>
        ///     This method runs sanity checks on inputs.
        /// </summary>
        /// <param name="betId">The ID of the bet</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="include">This argument specifies which relationships to include in the query. eg: ['account','bet']</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <returns>The <see cref="Task< Response< PagedResult< BetVoteUp>>>"/>.</returns>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        private static async Task<Response<PagedResult<BetVoteUp>>> DoGetBetVotesUpAsync(string betId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token= default (CancellationToken))
        {
            // The id check happens here and not in the public overloads. Both the default-include
            // overload and the explicit-include overload therefore share one copy of it. Each
            // public overload checks only the values it handles itself: the sort order, and the
            // include list when one is passed.
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            // Zero is accepted here and only negative values are rejected. Any change to make
            // paging start at one must be made in this check.
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }

            // A page size of zero passes this check just as a page number of zero does. Only
            // values below zero throw.
            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }

            // GetParams receives the page number, page size, sort order and include list together,
            // so all four reach the query string in one step. The only limits checked beforehand
            // are that the page values are not negative; zero for either still passes and is sent
            // as is.
            var pairs = HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include);

            // The joined pairs become everything after the question mark. If a new query parameter
            // is needed, it has to go through GetParams so it ends up in this string rather than
            // being appended to the format below.
            var includeStr = HttpHelper.GetQueryString(pairs);

            // The bet id is placed in the path exactly as the caller passed it. The only check on
            // it is that it is not null, empty or whitespace.
            var request = string.Format("bet/{0}/voteUp?{1}", betId, includeStr);

            var requestUrl = HttpHelper.GetRequestUri(request);

            // The body is read as a paged result of BetVoteUp. Server errors are raised from here
            // as described in the exception notes.
            return await HttpHelper.GetAsync<PagedResult<BetVoteUp>>(requestUrl, token);
        }

        /// <summary>
        /// Retrieves a list of votes DOWN for a given bet
        /// </summary>
        /// <param name="betId">The ID of the bet</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        /// <returns>PagedResult of BetVoteUp</returns>
        public static async Task<Response<PagedResult<BetVoteUp>>> GetBetVotesDownAsync(string betId, int pageNumber, int pageSize, string sortOrder, CancellationToken token= default (CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            // The default include set comes from ProxySettings.VoteIncludeOptions, as it does for
            // the up-vote list.
            return await DoGetBetVotesDownAsync(betId, pageNumber, pageSize, sortOrder, ProxySettings.VoteIncludeOptions, token);
        }

        /// <summary>
        /// Retrieves a list of votes DOWN for a given bet
        /// </summary>
        /// <param name="betId">The ID of the bet</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="include">This argument specifies which relationships to include in the query. eg: ['account','bet']</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        /// <returns>PagedResult of BetVoteUp</returns>
        public static async Task<Response<PagedResult<BetVoteUp>>> GetBetVotesDownAsync(string betId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token= default (CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            // An empty or null include list is rejected rather than treated as a request for no
            // related data.
            if (include == null || !include.Any())
            {
                throw new ArgumentException("include");
            }

            return await DoGetBetVotesDownAsync(betId, pageNumber, pageSize, sortOrder, include, token);
        }

        /// <summary>
        ///     This method runs sanity checks on inputs.
        /// </summary>
        /// <param name="betId">The ID of the bet</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="include">This argument specifies which relationships to include in the query. eg: ['account','bet']</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <returns>The <see cref="Task< Response< PagedResult< BetVoteUp>>>"/>.</returns>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        private static async Task<Response<PagedResult<BetVoteUp>>> DoGetBetVotesDownAsync(string betId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token= default (CancellationToken))
        {
            // This method mirrors the up-vote version except for the path segment. A rule changed
            // in one of them should be changed in the other to keep the two lists consistent.
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            // As with up votes, a page number of zero is allowed and only negative values throw.
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }

            // Negative page sizes throw here. Zero still reaches the request.
            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }

            // The paging, sort and include values are turned into pairs in the same way as for up
            // votes.
            var pairs = HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include);

            var includeStr = HttpHelper.GetQueryString(pairs);

            // The down-vote list is read from the same path as the down-vote post, with the query
            // string added after the question mark.
            var request = string.Format("bet/{0}/voteDown?{1}", betId, includeStr);

            var requestUrl = HttpHelper.GetRequestUri(request);

            return await HttpHelper.GetAsync<PagedResult<BetVoteUp>>(requestUrl, token);
        }

        /// <summary>
        /// This API casts an UP vote to a bet response
        /// </summary>
        /// <param name="responseId">The ID of the bet response</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        public static async Task<Response> VoteBetResponseUpAsync(string responseId, CancellationToken token= default (CancellationToken))
        {
            // The response id is checked before any request is built.
            if (string.IsNullOrWhiteSpace(responseId))
            {
                throw new ArgumentException("responseId");
            }

            // Response votes use the bet/response prefix so they are not confused with votes on
            // the bet itself.
            var request = string.Format("bet/response/{0}/voteUp", responseId);

            var requestUrl = HttpHelper.GetRequestUri(request);

            return await HttpHelper.PostAsync(requestUrl, token);
        }

        /// <summary>
        /// This API casts a DOWN vote to a bet response
        /// </summary>
        /// <param name="responseId">The ID of the bet response</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        public static async Task<Response> VoteBetResponseDownAsync(string responseId, CancellationToken token= default (CancellationToken))
        {
            // A blank response id throws before any network call.
            if (string.IsNullOrWhiteSpace(responseId))
            {
                throw new ArgumentException("responseId");
            }

            // Same path as the response down-vote list, without a query string.
            var request = string.Format("bet/response/{0}/voteDown", responseId);

            var requestUrl = HttpHelper.GetRequestUri(request);

            return await HttpHelper.PostAsync(requestUrl, token);
        }

        /// <summary>
        /// Retrieves a list of votes UP for a given bet response
        /// </summary>
        /// <param name="responseId">The ID of the bet response</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        /// <returns>PagedResult of BetVoteUp</returns>
        public static async Task<Response<PagedResult<BetVoteUp>>> GetBetResponseVotesUpAsync(string responseId, int pageNumber, int pageSize, string sortOrder, CancellationToken token= default (CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            // The default include set from ProxySettings is used when no list is given.
            return await DoGetBetResponseVotesUpAsync(responseId, pageNumber, pageSize, sortOrder, ProxySettings.VoteIncludeOptions, token);
        }

        /// <summary>
        /// Retrieves a list of votes UP for a given bet response
        /// </summary>
        /// <param name="responseId">The ID of the bet response</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="include">This argument specifies which relationships to include in the query. eg: ['account','bet']</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        /// <returns>PagedResult of BetVoteUp</returns>
        public static async Task<Response<PagedResult<BetVoteUp>>> GetBetResponseVotesUpAsync(string responseId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token= default (CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            // An explicit include list needs at least one entry.
            if (include == null || !include.Any())
            {
                throw new ArgumentException("include");
            }

            return await DoGetBetResponseVotesUpAsync(responseId, pageNumber, pageSize, sortOrder, include, token);
        }

        /// <summary>
        ///     This method runs sanity checks on inputs.
        /// </summary>
        /// <param name="responseId">The ID of the bet response</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="include">This argument specifies which relationships to include in the query. eg: ['account','bet']</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <returns>The <see cref="Task< Response< PagedResult< BetVoteUp>>>"/>.</returns>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        private static async Task<Response<PagedResult<BetVoteUp>>> DoGetBetResponseVotesUpAsync(string responseId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token= default (CancellationToken))
        {
            // The response id is checked here so that both public overloads share the check. The
            // id is written into the path without any further change.
            if (string.IsNullOrWhiteSpace(responseId))
            {
                throw new ArgumentException("responseId");
            }

            // Zero passes and only negative page numbers throw.
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }

            // Only negative page sizes are rejected.
            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }

            var pairs = HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include);

            var includeStr = HttpHelper.GetQueryString(pairs);

            // Response votes live under bet/response, not under bet. Keeping the fixed
            // bet/response prefix ahead of the id is what separates these lists from the bet vote
            // lists.
            var request = string.Format("bet/response/{0}/voteUp?{1}", responseId, includeStr);

            var requestUrl = HttpHelper.GetRequestUri(request);

            return await HttpHelper.GetAsync<PagedResult<BetVoteUp>>(requestUrl, token);
        }

        /// <summary>
        /// Retrieves a list of votes DOWN for a given bet response
        /// </summary>
        /// <param name="responseId">The ID of the bet response</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        /// <returns>PagedResult of BetVoteUp</returns>
        public static async Task<Response<PagedResult<BetVoteUp>>> GetBetResponseVotesDownAsync(string responseId, int pageNumber, int pageSize, string sortOrder, CancellationToken token= default (CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            // This overload passes the ProxySettings default as the include list, as the other
            // three default overloads do.
            return await DoGetBetResponseVotesDownAsync(responseId, pageNumber, pageSize, sortOrder, ProxySettings.VoteIncludeOptions, token);
        }

        /// <summary>
        /// Retrieves a list of votes DOWN for a given bet response
        /// </summary>
        /// <param name="responseId">The ID of the bet response</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="include">This argument specifies which relationships to include in the query. eg: ['account','bet']</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        /// <returns>PagedResult of BetVoteUp</returns>
        public static async Task<Response<PagedResult<BetVoteUp>>> GetBetResponseVotesDownAsync(string responseId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token= default (CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            // An empty or null list throws here. The overload without an include parameter
            // passes the ProxySettings default instead.
            if (include == null || !include.Any())
            {
                throw new ArgumentException("include");
            }

            return await DoGetBetResponseVotesDownAsync(responseId, pageNumber, pageSize, sortOrder, include, token);
        }

        /// <summary>
        ///     This method runs sanity checks on inputs.
        /// </summary>
        /// <param name="responseId">The ID of the bet response</param>
        /// <param name="pageNumber">This parameter specifies a page number. Usually used for paging in UI controls eg: 1</param>
        /// <param name="pageSize">Specifies the number of records to be returned eg: 20</param>
        /// <param name="sortOrder">This argument determines the sorting order. The user can sort by criteria defined by the specified sort string
        /// eg: recent</param>
        /// <param name="include">This argument specifies which relationships to include in the query. eg: ['account','bet']</param>
        /// <param name="token">Cancellation token for the request.</param>
        /// <returns>The <see cref="Task< Response< PagedResult< BetVoteUp>>>"/>.</returns>
        /// <exception cref="ArgumentException">Invalid arguments are passed to method</exception>
        /// <exception cref="WebException">Server error</exception>
        private static async Task<Response<PagedResult<BetVoteUp>>> DoGetBetResponseVotesDownAsync(string responseId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token= default (CancellationToken))
        {
            // The response id check is shared by both down-vote overloads.
            if (string.IsNullOrWhiteSpace(responseId))
            {
                throw new ArgumentException("responseId");
            }

            // A page number of zero is allowed here as well.
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }

            // Only negative page sizes throw.
            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }

            var pairs = HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include);

            var includeStr = HttpHelper.GetQueryString(pairs);

            // The path is the same as the response down-vote post, with the query string added.
            var request = string.Format("bet/response/{0}/voteDown?{1}", responseId, includeStr);

            var requestUrl = HttpHelper.GetRequestUri(request);

            return await HttpHelper.GetAsync<PagedResult<BetVoteUp>>(requestUrl, token);
        }
    }
}
