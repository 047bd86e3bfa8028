namespace NorneRix.Proxies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using NorneRix.Communication;
    using NorneRix.DataObjects;

    /// <summary>
    /// Provides proxy operations for bet teams.
    /// </summary>
    public static class BetTeamProxy
    {
        /// <summary>
        /// Updates a bet team.
        /// </summary>
        /// <param name="betId">The bet id.</param>
        /// <param name="team">The team.</param>
        /// <param name="token">The token.</param>
        /// <returns>The team.</returns>
        public static async Task<Response<BetTeam>> SetTeamAsync(string betId, BetTeam team, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betId))
            {
                // The exception carries the parameter name as its message rather than as
                // ParamName, so callers see "betId" in Message.
                throw new ArgumentException("betId");
            }

            if (team == null)
            {
                throw new ArgumentException("team");
            }

            // This overload takes its include list from ProxySettings.BetTeamIncludeOptions, so
            // its query changes whenever that setting changes.
            var query = HttpHelper.GetQueryString(HttpHelper.GetParams(ProxySettings.BetTeamIncludeOptions));
            // The team's own id is not part of the path; the team travels only in the PUT body,
            // under the bet given by betId.
            var requestUri = HttpHelper.GetRequestUri(string.Format("bet/{0}/team?{1}", betId, query), null);
            return await HttpHelper.PutAsync<BetTeam>(requestUri, StringContentFactory.Instance, team, token);
        }

        /// <summary>
        /// Updates a bet team.
        /// </summary>
        /// <param name="betId">The bet id.</param>
        /// <param name="team">The team.</param>
        /// <param name="include">The properties to include.</param>
        /// <param name="token">The token.</param>
        /// <returns>The team.</returns>
        public static async Task<Response<BetTeam>> SetTeamAsync(string betId, BetTeam team, List<string> include, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            if (team == null)
            {
                throw new ArgumentException("team");
            }

            // An explicit include list must hold at least one entry; callers wanting the
            // configured defaults use the overload without include.
            if (include == null || include.Any() == false)
            {
                throw new ArgumentException("include");
            }

            var query = HttpHelper.GetQueryString(HttpHelper.GetParams(include));
            var requestUri = HttpHelper.GetRequestUri(string.Format("bet/{0}/team?{1}", betId, query), null);
            return await HttpHelper.PutAsync<BetTeam>(requestUri, StringContentFactory.Instance, team, token);
        }

        /// <summary>
        /// Deletes a team.
        /// </summary>
        /// <param name="teamId">The team id.</param>
        /// <param name="token">The token.</param>
        /// <returns>A response.</returns>
        public static async Task<Response> DeleteTeamAsync(string teamId, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(teamId))
            {
                throw new ArgumentException("teamId");
            }

            // A team is addressed by its own id alone, without the bet id, so a team can be
            // deleted without knowing its bet.
            var requestUri = HttpHelper.GetRequestUri(string.Format("bet/team/{0}", teamId), null);
            return await HttpHelper.DeleteAsync(requestUri, token);
        }

        /// <summary>
        /// Sets a team as the winner.
        /// </summary>
        /// <param name="teamId">The team id.</param>
        /// <param name="token">The token.</param>
        /// <returns>A response.</returns>
        public static async Task<Response> SetWinnerAsync(string teamId, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(teamId))
            {
                throw new ArgumentException("teamId");
            }

            // Unlike DeleteTeamAsync, the team id is not in the path; it is sent as the
            // form-encoded POST body to bet/winner.
            var requestUri = HttpHelper.GetRequestUri("bet/winner", null);
            return await HttpHelper.PostAsync(requestUri, FormUrlEncodedContentFactory.Instance, teamId, token);
        }

        /// <summary>
        /// Gets list of teams from the service.
        /// </summary>
        /// <param name="betId">The bet id to filter on.</param>
        /// <param name="pageNumber">The page to view.</param>
        /// <param name="pageSize">Teams per page.</param>
        /// <param name="sortOrder">The sort order.</param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>List of teams.</returns>
        public static async Task<Response<PagedResult<BetTeam>>> GetAsync(string betId, int pageNumber, int pageSize, string sortOrder, CancellationToken token = default(CancellationToken))
        {
            // Only sortOrder is checked here; betId, pageNumber and pageSize are checked in
            // DoGetAsync, so each check runs once for both GetAsync overloads.
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            return await DoGetAsync(betId, pageNumber, pageSize, sortOrder, ProxySettings.BetTeamIncludeOptions, token);
        }

        /// <summary>
        /// Gets list of teams from the service.
        /// </summary>
        /// <param name="betId">The bet id to filter on.</param>
        /// <param name="pageNumber">The page to view.</param>
        /// <param name="pageSize">Teams per page.</param>
        /// <param name="sortOrder">The sort order.</param>
        /// <param name="include">The properties to include.</param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>List of teams.</returns>
        public static async Task<Response<PagedResult<BetTeam>>> GetAsync(string betId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
            {
                throw new ArgumentException("sortOrder");
            }

            if (include == null || include.Any() == false)
            {
                throw new ArgumentException("include");
            }

            return await DoGetAsync(betId, pageNumber, pageSize, sortOrder, include, token);
        }

        /// <summary>
        /// Shared by both GetAsync overloads, which have already rejected a blank sortOrder and,
        /// when given explicitly, a null or empty include list.
        /// </summary>
        private static async Task<Response<PagedResult<BetTeam>>> DoGetAsync(string betId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            // Zero passes, so the lowest accepted page number is 0; only negative values are
            // rejected.
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }

            // A pageSize of 0 also passes this check and is sent to the service as given.
            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }

            var query = HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include);
            var queryString = HttpHelper.GetQueryString(query);
            // Unlike bet/{0}/team used for updates, listing uses the plural teams path.
            var requestUri = HttpHelper.GetRequestUri(string.Format("bet/{0}/teams?{1}", betId, queryString), null);
            return await HttpHelper.GetAsync<PagedResult<BetTeam>>(requestUri, token);
        }
    }
}
