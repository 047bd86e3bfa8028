// Stands in for the app's REST backend: leagues and sport events (read-only, from data.json) with
// their filters.
using System;
using System.Linq;
using Microsoft.AspNetCore.Routing;

namespace NorneRix.Server
{
	/// <summary>
	/// Registers read-only league and event routes, all mapped with open: true, that filter the
	/// Store's loaded data by optional query values; a value left out drops its condition.
	/// </summary>
	public static class SportEndpoints
	{
		public static void Map(IEndpointRouteBuilder api)
		{
			api.Get("sport/league", call =>
			{
				var bet = call.Bool("betEnabled");
				var scores = call.Bool("scoresEnabled");
				var feed = call.Bool("feedEnabled");
				return call.Filter(call.Store.Data.Leagues).Where(l =>
					(bet == null || l.BetEnabled == bet) && (scores == null || l.ScoresEnabled == scores) && (feed == null || l.FeedEnabled == feed)).ToList();
			}, open: true);

			// leagueId, live, withOdds, minDate/maxDate on the start, sort (0 = by start date), limit.
			api.Get("sport/league/event", call =>
			{
				var now = DateTime.UtcNow;
				var leagueId = call.Q("leagueId");
				var live = call.Bool("live");
				var odds = call.Bool("withOdds");
				var min = call.Date("minDate");
				var max = call.Date("maxDate");
				var sort = call.Int("sort");
				var limit = call.Int("limit");
				var events = call.Filter(call.Store.Data.SportEvents).Where(e =>
					(string.IsNullOrEmpty(leagueId) || e.LeagueId == leagueId) && (live == null || e.IsLive(now) == live)
					&& (odds == null || e.HasOdds == odds) && (min == null || e.StartDate >= min) && (max == null || e.StartDate <= max));
				if (sort != null)
				{
					if (sort != 0) throw ApiError.Bad("Unknown sort");
					events = events.OrderBy(e => e.StartDate);
				}
				return (limit == null ? events : events.Take(limit.Value)).ToList();
			}, open: true);

			api.Get("sport/league/event/future", call => call.Store.Data.SportEvents.Count(e => e.StartDate > DateTime.UtcNow), open: true);

			api.Get("sport/league/event/{id}", call =>
			{
				var found = call.Store.Data.SportEvents.FirstOrDefault(e => e.Id == call.Route("id"));
				return found ?? throw ApiError.NotFound("Sport event");
			}, open: true);
		}
	}
}
