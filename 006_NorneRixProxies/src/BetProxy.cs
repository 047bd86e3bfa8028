/*
 * Turns bet reads, writes and actions into HTTP calls through HttpHelper and returns its Response
 * wrappers without inspecting them. Every public method first validates its arguments. It then
 * builds a relative path and query string, passes them to HttpHelper.GetRequestUri and awaits the
 * matching GET, POST or PUT. Reads, creation and update add ProxySettings.BetIncludeOptions to the
 * query, read afresh on each call; the status change and the accept, deny and cancel actions send
 * none. The class keeps no state, and the paged list goes through the private GetQueryString,
 * which layers the filter's conditions onto HttpHelper's paging parameters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    /// <summary>
    /// Static proxy over the bet endpoints. Bets are read, created and updated with the include
    /// options of ProxySettings.BetIncludeOptions; invalid arguments throw ArgumentException
    /// before any request is sent.
    /// </summary>
    public static class BetProxy
    {
#region Read
        /// <summary>
        /// Sends GET bet/{betId}?{include}; string.Format places the id into the path exactly as
        /// given.
        /// </summary>
        public static async Task<Response<Bet>> GetAsync(string betId, CancellationToken token = default(CancellationToken))
        {
            // Null, empty and whitespace-only ids are all rejected. The name is passed as the
            // exception's message, not its ParamName, and the same holds for every check in this
            // class.
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            // The include options become key/value pairs and then one query string, which is
            // everything after the question mark.
            string include = HttpHelper.GetQueryString(HttpHelper.GetParams(ProxySettings.BetIncludeOptions));
            string url = HttpHelper.GetRequestUri(string.Format("bet/{0}?{1}", betId, include));

            return await HttpHelper.GetAsync<Bet>(url, token);
        }

        /// <summary>
        /// Fetches several bets in one call; each id is sent as its own "ids" key.
        /// </summary>
        public static async Task<Response<List<Bet>>> GetAsync(List<string> betIds, CancellationToken token = default(CancellationToken))
        {
            // Only null is rejected: an empty list still sends a request with include options but
            // no ids, and the entries themselves are not checked.
            if (betIds == null)
            {
                throw new ArgumentException("betIds");
            }

            // The id pairs come first, in list order, and the include pairs are appended to the
            // same list, so the query reads ids first and include options after.
            var parameters = HttpHelper.GetParams("ids", betIds);
            parameters.AddRange(HttpHelper.GetParams(ProxySettings.BetIncludeOptions));
            // This read uses the plural path bets, while the single read and the paged list use
            // bet.
            string url = HttpHelper.GetRequestUri(string.Format("bets?{0}", HttpHelper.GetQueryString(parameters)));

            return await HttpHelper.GetAsync<List<Bet>>(url, token);
        }

        /// <summary>
        /// Returns one page of the bets matching the filter.
        /// </summary>
        public static async Task<Response<PagedResult<Bet>>> GetAsync
            (BetListFilter filter, int pageNumber, int pageSize, string sortOrder,
            CancellationToken token = default(CancellationToken))
        {
            // Zero is allowed for both pageNumber and pageSize; sortOrder is not checked and may
            // be null or empty.
            if (null == filter)
            {
                throw new ArgumentException("filter");
            }
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }
            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }

            // Filter, paging, sort and include options all go into one query built by the private
            // overload below.
            string queryString = GetQueryString(filter, pageNumber, pageSize, sortOrder, ProxySettings.BetIncludeOptions);
            // The paged list shares the path bet with CreateAsync and differs from it only by the
            // GET verb and the fuller query.
            string url = HttpHelper.GetRequestUri(string.Format("bet?{0}", queryString));

            return await HttpHelper.GetAsync<PagedResult<Bet>>(url, token);
        }

        /// <summary>
        /// Filter fields are appended after the paging, sort and include parameters; unset fields
        /// send nothing. The member conditions travel as customerId, isBetMaker, hasPostedResponse
        /// and one memberStatus per status, as a number.
        /// </summary>
        private static string GetQueryString
            (BetListFilter filter, int pageNumber, int pageSize, string sortOrder, List<string> include)
        {
            // HttpHelper starts the list and each step below adds to it in place, so the order of
            // these steps is the order of the pairs in the query.
            var parameters = HttpHelper.GetParams(filter, pageNumber, pageSize, sortOrder, include);

            var member = filter.WithMember;
            // Without WithMember no member condition is sent at all; within it, each condition is
            // sent only when set.
            if (member != null)
            {
                // A blank customer id counts as unset.
                if (!String.IsNullOrWhiteSpace(member.CustomerId))
                {
                    parameters.Add(new Tuple<string, string>("customerId", member.CustomerId));
                }
                if (member.IsBetMaker != null)
                {
                    // Nullable bool's ToString gives the capitalised .NET form, so IsBetMaker =
                    // false sends isBetMaker=False, not false.
                    parameters.Add(new Tuple<string, string>("isBetMaker", member.IsBetMaker.ToString()));
                }
                if (member.HasPostedResponse != null)
                {
                    parameters.Add(new Tuple<string, string>("hasPostedResponse", member.HasPostedResponse.ToString()));
                }
                if (member.Statuses != null)
                {
                    // Each status becomes its own pair holding the enum's numeric value in the
                    // invariant culture: statuses with values 1 and 3 give memberStatus=1 and
                    // memberStatus=3, and an empty list adds none.
                    parameters.AddRange(member.Statuses.Select(s => new Tuple<string, string>("memberStatus", ((int)s).ToString(CultureInfo.InvariantCulture))));
                }
            }
            // These three flags are sent only when true, and then always as True, so a false flag
            // and an absent one give the same query.
            if (filter.OnlyPosted)
            {
                parameters.Add(new Tuple<string, string>("onlyPosted", filter.OnlyPosted.ToString()));
            }
            if (filter.OnlyAccepted)
            {
                parameters.Add(new Tuple<string, string>("onlyAccepted", filter.OnlyAccepted.ToString()));
            }
            if (filter.IncludePublic)
            {
                parameters.Add(new Tuple<string, string>("includePublic", filter.IncludePublic.ToString()));
            }

            return HttpHelper.GetQueryString(parameters);
        }
#endregion Read

#region Write
        /// <summary>
        /// Creates the bet; the server assigns its Id and returns the stored bet.
        /// </summary>
        public static async Task<Response<Bet>> CreateAsync(Bet bet, CancellationToken token = default(CancellationToken))
        {
            if (null == bet)
            {
                throw new ArgumentException("bet");
            }

            // Same include options as the reads, but no id in the path.
            string include = HttpHelper.GetQueryString(HttpHelper.GetParams(ProxySettings.BetIncludeOptions));
            string url = HttpHelper.GetRequestUri(string.Format("bet?{0}", include));

            // The bet is the request body, built by StringContentFactory, and the reply is read
            // back as a Bet.
            return await HttpHelper.PostAsync<Bet>(url, StringContentFactory.Instance, bet, token);
        }

        /// <summary>
        /// Sends PUT bet/{bet.Id}?{include}: the target comes from the bet's own Id, which is why
        /// that Id is checked as well as the bet.
        /// </summary>
        public static async Task<Response<Bet>> UpdateAsync(Bet bet, CancellationToken token = default(CancellationToken))
        {
            if (null == bet)
            {
                throw new ArgumentException("bet");
            }
            if (string.IsNullOrWhiteSpace(bet.Id))
            {
                throw new ArgumentException("bet.Id");
            }

            string include = HttpHelper.GetQueryString(HttpHelper.GetParams(ProxySettings.BetIncludeOptions));
            string url = HttpHelper.GetRequestUri(string.Format("bet/{0}?{1}", bet.Id, include));

            return await HttpHelper.PutAsync<Bet>(url, StringContentFactory.Instance, bet, token);
        }

        /// <summary>
        /// The signed-in customer accepts the invitation to the bet.
        /// </summary>
        public static async Task<Response> AcceptAsync(string betId, CancellationToken token = default(CancellationToken))
        {
            return await PostActionAsync(betId, "accept", token);
        }

        /// <summary>
        /// The signed-in customer declines the invitation to the bet.
        /// </summary>
        public static async Task<Response> DenyAsync(string betId, CancellationToken token = default(CancellationToken))
        {
            return await PostActionAsync(betId, "deny", token);
        }

        /// <summary>
        /// Like AcceptAsync and DenyAsync, a POST without a body to bet/{betId}/cancel.
        /// </summary>
        public static async Task<Response> CancelAsync(string betId, CancellationToken token = default(CancellationToken))
        {
            return await PostActionAsync(betId, "cancel", token);
        }

        /// <summary>
        /// The status travels as its number in a form body.
        /// </summary>
        public static async Task<Response> SetStatusAsync(string betId, BetStatus status, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            // No include options are added to this path.
            string url = HttpHelper.GetRequestUri(string.Format("bet/{0}/status", betId));

            // The enum is cast to int before it reaches the form factory, and the non-generic
            // Response carries no bet back.
            return await HttpHelper.PutAsync(url, FormUrlEncodedContentFactory.Instance, (int)status, token);
        }

        /// <summary>
        /// Accept, Deny and Cancel share this method, so their id check and URL shape live here;
        /// action is used as the last path segment as given.
        /// </summary>
        private static async Task<Response> PostActionAsync(string betId, string action, CancellationToken token)
        {
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            string url = HttpHelper.GetRequestUri(string.Format("bet/{0}/{1}", betId, action));

            // This POST overload takes no content, so no body and no include options are sent, and
            // the Response is returned as is.
            return await HttpHelper.PostAsync(url, token);
        }
#endregion Write
    }
}
