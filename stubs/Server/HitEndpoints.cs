// Stands in for the app's hits service (here part of the same backend, under /{hitsDirectory}/):
// view, impression, play and share counters pushed for bets, responses and campaigns, and read back
// with the likes, posts, responses and votes they count.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Routing;
using NorneRix.DataObjects;

namespace NorneRix.Server
{
	public static class HitEndpoints
	{
		public static void Map(IEndpointRouteBuilder hits)
		{
			hits.Post("bet/{id}/hits", call => { Add(call.Store.BetHits, call.Store.BetOf(call.Route("id")).Id, call.Json<BetHits>()); return null; }, open: true);
			hits.Post("bets/hits", call =>
			{
				foreach (var item in call.Json<Dictionary<string, BetHits>>().Where(i => call.Store.Bets.ContainsKey(i.Key)))
				{
					Add(call.Store.BetHits, item.Key, item.Value);
				}
				return null;
			}, open: true);
			hits.Get("bet/{id}/hits", call => call.Store.HitsOfBet(call.Store.BetOf(call.Route("id")).Id), open: true);
			hits.Get("bets/hits", call => call.All("ids").Where(call.Store.Bets.ContainsKey).Distinct().ToDictionary(id => id, call.Store.HitsOfBet), open: true);

			hits.Post("bet/response/{id}/hits", call => { Add(call.Store.ResponseHits, call.Store.ResponseOf(call.Route("id")).Id, call.Json<Hits>()); return null; }, open: true);
			hits.Post("bets/responses/hits", call =>
			{
				foreach (var item in call.Json<Dictionary<string, Hits>>().Where(i => call.Store.Responses.ContainsKey(i.Key)))
				{
					Add(call.Store.ResponseHits, item.Key, item.Value);
				}
				return null;
			}, open: true);
			hits.Get("bet/response/{id}/hits", call => call.Store.HitsOfResponse(call.Store.ResponseOf(call.Route("id")).Id), open: true);
			hits.Get("bets/responses/hits", call => call.All("ids").Where(call.Store.Responses.ContainsKey).Distinct().ToDictionary(id => id, call.Store.HitsOfResponse), open: true);

			hits.Post("campaign/{id}/hits", call => { Add(call.Store.CampaignHits, call.Route("id"), call.Json<BetHits>()); return null; }, open: true);
			hits.Post("campaigns/hits", call =>
			{
				foreach (var item in call.Json<Dictionary<string, BetHits>>())
				{
					Add(call.Store.CampaignHits, item.Key, item.Value);
				}
				return null;
			}, open: true);
		}

		/// <summary>Adds the pushed counts to the stored ones; only positive counts count.</summary>
		static void Add<T>(Dictionary<string, T> counters, string id, T pushed) where T : Hits, new()
		{
			if (!counters.TryGetValue(id, out var stored)) counters[id] = stored = new T();
			stored.Impressions += System.Math.Max(0, pushed.Impressions);
			stored.AutoPlay += System.Math.Max(0, pushed.AutoPlay);
			stored.PlayedToEnd += System.Math.Max(0, pushed.PlayedToEnd);
			stored.Replayed += System.Math.Max(0, pushed.Replayed);
			stored.Shares += System.Math.Max(0, pushed.Shares);
			if (stored is BetHits bet && pushed is BetHits views) bet.Views += System.Math.Max(0, views.Views);
		}
	}
}
