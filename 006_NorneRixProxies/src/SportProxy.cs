using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    /// <summary>
    ///     Proxy class for working with sport.
    /// </summary>
    public static class SportProxy
    {
        /// <summary>
        ///     Gets the list of leagues.
        /// </summary>
        /// <param name="filter">Leagues filter.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>If successfull returns <see cref="Response{T}" /> object with list of leagues in Value, otherwise - with error.</returns>
        /// <example>
        /// <code>var response = await SportProxy.GetLeaguesAsync(filter);</code>
        /// </example>
        public static async Task<Response<List<League>>> GetLeaguesAsync(LeagueListFilter filter, CancellationToken token = default(CancellationToken))
        {
            // A null filter is rejected before any request is built, since GetParams reads the
            // filter's properties directly.
            if (filter == null) throw new ArgumentException("filter");

            var uri = HttpHelper.GetRequestUri(string.Format("sport/league?{0}", GetParams(filter)));

            var response = await HttpHelper.GetAsync<List<League>>(uri, token);

            return response;
        }

        /// <summary>
        ///     Gets the list of events.
        /// </summary>
        /// <param name="filter">Events filter.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>If successfull returns <see cref="Response{T}" /> object with list of events in Value, otherwise - with error.</returns>
        /// <example>
        /// <code>var response = await SportProxy.GetEventsAsync(filter);</code>
        /// </example>
        public static async Task<Response<List<SportEvent>>> GetEventsAsync(SportEventListFilter filter, CancellationToken token = default(CancellationToken))
        {
            if (filter == null) throw new ArgumentException("filter");

            var uri = HttpHelper.GetRequestUri(string.Format("sport/league/event?{0}", GetParams(filter)));

            var response = await HttpHelper.GetAsync<List<SportEvent>>(uri, token);

            return response;
        }

        /// <summary>
        ///     Gets the event.
        /// </summary>
        /// <param name="id">Id of the event.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>If successfull returns <see cref="Response{T}" /> object with event in Value, otherwise - with error.</returns>
        /// <example>
        /// <code>var response = await SportProxy.GetEventAsync("id");</code>
        /// </example>
        public static async Task<Response<SportEvent>> GetEventAsync(string id, CancellationToken token = default(CancellationToken))
        {
            // An empty or whitespace id is rejected because it would turn the request into
            // "sport/league/event/", a different resource than a single event.
            if (string.IsNullOrWhiteSpace(id)) throw new ArgumentException("id");

            // The id is inserted into the path as given, without escaping.
            var uri = HttpHelper.GetRequestUri(string.Format("sport/league/event/{0}", id));

            var response = await HttpHelper.GetAsync<SportEvent>(uri, token);

            return response;
        }

        /// <summary>
        ///     Gets the future events.
        /// </summary>
        /// <param name="token">Cancellation token.</param>
        /// <returns>
        ///     If successfull returns <see cref="Response{T}" /> object with number of pre-game events in Value, otherwise -
        ///     with error.
        /// </returns>
        /// <example>
        /// <code>var response = await SportProxy.GetFutureEventsAsync();</code>
        /// </example>
        public static async Task<Response<int>> GetFutureEventsAsync(CancellationToken token = default(CancellationToken))
        {
            // This request takes no filter and yields only a count of upcoming events, not the
            // events themselves.
            var uri = HttpHelper.GetRequestUri("sport/league/event/future");

            var response = await HttpHelper.GetAsync<int>(uri, token);

            return response;
        }

        private static string GetParams(LeagueListFilter filter)
        {
            // The common parameters from HttpHelper.GetParams come first and the league-specific
            // ones are appended to the same list before one query string is built.
            var ps = HttpHelper.GetParams(filter);

            // Only filter values that are set become query parameters; a null leaves the parameter
            // out so the service applies its own default. Bool values are sent as "True" or
            // "False", the form bool.ToString gives.
            if (filter.BetEnabled != null) ps.Add(new Tuple<string, string>("betEnabled", filter.BetEnabled.ToString()));
            if (filter.ScoresEnabled != null) ps.Add(new Tuple<string, string>("scoresEnabled", filter.ScoresEnabled.ToString()));
            if (filter.FeedEnabled != null) ps.Add(new Tuple<string, string>("feedEnabled", filter.FeedEnabled.ToString()));

            return HttpHelper.GetQueryString(ps);
        }

        private static string GetParams(SportEventListFilter filter)
        {
            var ps = HttpHelper.GetParams(filter);

            // The league id is added as given, with no check for an empty string, so an empty id
            // still produces a "leagueId" parameter.
            if (filter.LeagueId != null) ps.Add(new Tuple<string, string>("leagueId", filter.LeagueId));

            // The filter's IsLiveEvent value goes out under the shorter name "live".
            if (filter.IsLiveEvent != null) ps.Add(new Tuple<string, string>("live", filter.IsLiveEvent.ToString()));

            if (filter.WithOdds != null) ps.Add(new Tuple<string, string>("withOdds", filter.WithOdds.ToString()));

            // MinGameDate is formatted with the invariant culture so the date text sent to the
            // service does not change with the device's regional settings.
            if (filter.MinGameDate != null) ps.Add(new Tuple<string, string>("minDate", filter.MinGameDate.Value.ToString(CultureInfo.InvariantCulture)));
            if (filter.MaximumEventStartDateTime != null) ps.Add(new Tuple<string, string>("maxDate", filter.MaximumEventStartDateTime.Value.ToString(CultureInfo.InvariantCulture)));

            if (filter.Limit != null) ps.Add(new Tuple<string, string>("limit", filter.Limit.Value.ToString(CultureInfo.InvariantCulture)));

            // The sort travels as its number, like the enums in request bodies.
            if (filter.Sort != null) ps.Add(new Tuple<string, string>("sort", ((int)filter.Sort.Value).ToString(CultureInfo.InvariantCulture)));

            return HttpHelper.GetQueryString(ps);
        }
    }
}
