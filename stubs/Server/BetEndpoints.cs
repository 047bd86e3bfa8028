// Stands in for the app's REST backend: bets (create, update, read, lists by member, accept, deny,
// cancel, status), their teams and members, responses and winners, the caller's edge data,
// reminders, followers of a bet and the title suggestions.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Routing;
using NorneRix.DataObjects;

namespace NorneRix.Server
{
	public static class BetEndpoints
	{
		/// <summary>Statuses in which the invited still have to accept.</summary>
		static readonly BetStatus[] Awaiting = { BetStatus.Pending, BetStatus.PendingAccept, BetStatus.WaitingForAccept };
		static readonly BetStatus[] Ending = { BetStatus.Closed, BetStatus.Cancelled, BetStatus.Completed, BetStatus.Concluded, BetStatus.Rejected };

		public static void Map(IEndpointRouteBuilder api)
		{
			#region Bets
			api.Get("bet/{id}", call => call.Store.Show(call.Store.BetOf(call.Route("id")), call));

			api.Get("bets", call =>
			{
				var s = call.Store;
				var me = call.Me.Id;
				return call.All("ids").Where(s.Bets.ContainsKey).Select(id => s.Bets[id])
					.Where(b => s.CanSee(b, me)).Select(b => s.Show(b, call)).ToList();
			});

			// The bets of a member (customerId, isBetMaker, hasPostedResponse, memberStatus), only posted or accepted
			// ones if asked, plus the public bets the customer may join (includePublic).
			api.Get("bet", call =>
			{
				var s = call.Store;
				var me = call.Me.Id;
				var customerId = call.Q("customerId");
				var isBetMaker = call.Bool("isBetMaker");
				var hasPostedResponse = call.Bool("hasPostedResponse");
				var statuses = call.All("memberStatus").Select(v => (BetMemberStatus)int.Parse(v)).ToList();
				var onlyPosted = call.Bool("onlyPosted") == true;
				var onlyAccepted = call.Bool("onlyAccepted") == true;
				var includePublic = call.Bool("includePublic") == true;
				var who = customerId ?? me;
				var bets = s.Bets.Values.Where(b => s.CanSee(b, me)).Where(b =>
				{
					var member = b.GetMember(who);
					var matches = (customerId == null || member != null)
						&& (isBetMaker == null || (b.CustomerId == who) == isBetMaker)
						&& (hasPostedResponse == null || s.Responses.Values.Any(r => r.BetId == b.Id && r.CustomerId == who) == hasPostedResponse)
						&& (statuses.Count == 0 || (member != null && statuses.Contains(member.Status)))
						&& (!onlyPosted || b.Status != BetStatus.Initialising)
						&& (!onlyAccepted || b.Teams.SelectMany(t => t.Members).Any(m => m.CustomerId != b.CustomerId && m.Status == BetMemberStatus.Confirmed));
					var open = includePublic && Open(b, who) && !s.Declined.Contains((who, b.Id));
					return matches || open;
				});
				var page = call.Page(bets);
				return new PagedResult<Bet> { PageNumber = page.PageNumber, PageSize = page.PageSize, Items = page.Items.Select(b => s.Show(b, call)).ToList() };
			});

			api.Post("bet", call =>
			{
				var s = call.Store;
				var me = call.Me.Id;
				var bet = call.Json<Bet>();
				var now = DateTime.UtcNow;
				bet.Id = Store.NewId();
				bet.Created = bet.LastUpdated = now;
				bet.CustomerId = me;
				bet.IsFirstBet = !s.Bets.Values.Any(b => b.CustomerId == me);
				Keep(bet, now);
				s.Serve(bet.Title, call.BaseUri);
				s.Serve(bet.Terms, call.BaseUri);
				s.StampTeams(bet, me, now);
				s.Bets[bet.Id] = bet;
				s.TellStory(bet, now);
				s.TellMembers(bet, me);
				return s.Show(bet, call);
			});

			// The maker changes the bet; members keep the status they gave themselves.
			api.Put("bet/{id}", call =>
			{
				var s = call.Store;
				var stored = MakersBet(call);
				var bet = call.Json<Bet>();
				var now = DateTime.UtcNow;
				bet.Id = stored.Id;
				bet.Created = stored.Created;
				bet.LastUpdated = now;
				bet.CustomerId = stored.CustomerId;
				bet.IsFirstBet = stored.IsFirstBet;
				Keep(bet, now);
				s.Serve(bet.Title, call.BaseUri);
				s.Serve(bet.Terms, call.BaseUri);
				foreach (var member in bet.Teams.SelectMany(t => t.Members))
				{
					var old = member.CustomerId == null ? null : stored.GetMember(member.CustomerId);
					if (old != null) { member.Id = old.Id; member.Status = old.Status; }
				}
				s.StampTeams(bet, bet.CustomerId, now);
				s.Bets[bet.Id] = bet;
				s.TellStory(bet, now);
				s.TellMembers(bet, bet.CustomerId);
				return s.Show(bet, call);
			});

			// A public bet that the caller is not in is joined on the opponents' team.
			api.Post("bet/{id}/accept", call =>
			{
				var bet = call.Store.BetOf(call.Route("id"));
				if (Open(bet, call.Me.Id))
				{
					var team = bet.GetTeamBySide(BetTeamSide.Opponent);
					if (team == null) bet.Teams.Add(team = new BetTeam { Side = BetTeamSide.Opponent });
					team.Members.Add(new BetMember { CustomerId = call.Me.Id });
					call.Store.StampTeams(bet, bet.CustomerId, DateTime.UtcNow);
				}
				var member = InvitedMember(call, bet);
				member.Status = BetMemberStatus.Confirmed;
				if (Awaiting.Contains(bet.Status)) bet.Status = BetStatus.Accepted;
				bet.LastUpdated = DateTime.UtcNow;
				return null;
			});

			// When nobody is left to accept, the bet is rejected. A public bet that the caller is not
			// in leaves their pending list.
			api.Post("bet/{id}/deny", call =>
			{
				var bet = call.Store.BetOf(call.Route("id"));
				if (Open(bet, call.Me.Id))
				{
					call.Store.Declined.Add((call.Me.Id, bet.Id));
					return null;
				}
				var member = InvitedMember(call, bet);
				member.Status = BetMemberStatus.Denied;
				var others = bet.Teams.SelectMany(t => t.Members).Where(m => m.CustomerId != bet.CustomerId);
				if (Awaiting.Contains(bet.Status) && others.All(m => m.Status == BetMemberStatus.Denied)) bet.Status = BetStatus.Rejected;
				bet.LastUpdated = DateTime.UtcNow;
				return null;
			});

			api.Post("bet/{id}/cancel", call =>
			{
				var bet = MakersBet(call);
				if (Ending.Contains(bet.Status)) throw ApiError.Bad("The bet has already ended");
				SetStatus(bet, BetStatus.Cancelled);
				return null;
			});

			api.Put("bet/{id}/status", call =>
			{
				var bet = MakersBet(call);
				if (!int.TryParse(call.Form(), out var number) || !Enum.IsDefined(typeof(BetStatus), number)) throw ApiError.Bad("Unknown bet status");
				SetStatus(bet, (BetStatus)number);
				return null;
			});

			api.Post("bet/{id}/follower", call =>
			{
				var bet = call.Store.BetOf(call.Route("id"));
				call.Store.BetFollows.Add((call.Me.Id, bet.Id));
				return null;
			});

			api.Delete("bet/{id}/follower", call =>
			{
				var bet = call.Store.BetOf(call.Route("id"));
				if (!call.Store.BetFollows.Remove((call.Me.Id, bet.Id))) throw ApiError.NotFound("Follow");
				return null;
			});
			#endregion

			#region Teams
			// Sets a team: the maker may set anyone on it, others only join or leave themselves.
			api.Put("bet/{betId}/team", call =>
			{
				var (s, me, bet, team, now) = Sent<BetTeam>(call);
				if (bet.CustomerId != me && team.Members.Any(m => m.CustomerId != me))
				{
					throw ApiError.Forbidden("Only the bet maker may set other members");
				}
				var target = bet.Teams.FirstOrDefault(t => team.Id != null && t.Id == team.Id) ?? bet.GetTeamBySide(team.Side);
				if (target == null)
				{
					bet.Teams.Add(target = new BetTeam { Side = team.Side });
				}
				target.Status = bet.CustomerId == me ? team.Status : target.Status;
				foreach (var member in team.Members)
				{
					// A member is on one team only.
					var old = member.CustomerId == null ? null : bet.GetMember(member.CustomerId);
					if (old != null) bet.GetTeam(member.CustomerId).Members.Remove(old);
					member.Id = old?.Id;
					target.Members.Add(member);
				}
				if (team.Prizes.Count > 0) target.Prizes = team.Prizes;
				s.StampTeam(target, bet.Id, now);
				s.StampTeams(bet, bet.CustomerId, now);
				bet.LastUpdated = now;
				s.TellMembers(bet, me);
				return s.ShowTeam(Copy(target));
			});

			api.Delete("bet/team/{teamId}", call =>
			{
				var (bet, team) = TeamOf(call, call.Route("teamId"));
				bet.Teams.Remove(team);
				call.Store.StampTeams(bet, bet.CustomerId, DateTime.UtcNow);
				return null;
			});

			// The winning team wins, the others lose, and the bet is closed.
			api.Post("bet/winner", call =>
			{
				var (bet, team) = TeamOf(call, call.Form());
				foreach (var other in bet.Teams.Where(t => t.Members.Count > 0 && t.Side != BetTeamSide.Audience))
				{
					other.Status = BetTeamStatus.Lost;
				}
				team.Status = BetTeamStatus.Won;
				SetStatus(bet, BetStatus.Closed);
				return null;
			});

			api.Get("bet/{betId}/teams", call =>
			{
				var s = call.Store;
				var bet = s.BetOf(call.Route("betId"));
				var page = call.Page(bet.Teams);
				return new PagedResult<BetTeam> { PageNumber = page.PageNumber, PageSize = page.PageSize, Items = page.Items.Select(t => s.ShowTeam(Copy(t))).ToList() };
			});
			#endregion

			#region Responses
			// A response of the caller to the bet: a new one, or their own one again by Id.
			api.Put("bet/{betId}/response", call =>
			{
				var (s, me, bet, response, now) = Sent<BetResponse>(call);
				if (response.Id != null && s.Responses.TryGetValue(response.Id, out var old))
				{
					if (old.CustomerId != me || old.BetId != bet.Id) throw ApiError.Forbidden("Not your response to this bet");
					response.Created = old.Created;
					response.HasWon = old.HasWon;
				}
				else
				{
					response.Id = Store.NewId();
					response.Created = now;
					response.HasWon = false;
				}
				response.LastUpdated = now;
				response.BetId = bet.Id;
				response.CustomerId = me;
				response.Customer = null;
				response.Hits = null;
				response.EdgeData = null;
				Store.Stamp(response.Content, now);
				s.Serve(response.Content, call.BaseUri);
				s.Responses[response.Id] = response;
				bet.LastUpdated = now;
				return s.Show(response, me, call.Has("include", "EdgeData"), call.Has("include", "Customers"));
			});

			// By its maker or the bet maker; its likes, votes and posts go with it.
			api.Delete("bet/response/{id}", call =>
			{
				var s = call.Store;
				var me = call.Me.Id;
				var response = s.ResponseOf(call.Route("id"));
				if (response.CustomerId != me && s.BetOf(response.BetId).CustomerId != me) throw ApiError.Forbidden("Not your response");
				s.Responses.Remove(response.Id);
				s.Likes.RemoveAll(l => l.TargetId == response.Id);
				s.Votes.RemoveAll(v => v.TargetId == response.Id);
				s.Posts.RemoveAll(p => p.BetResponseId == response.Id);
				return null;
			});

			api.Post("bet/response/won", call =>
			{
				var s = call.Store;
				var response = s.ResponseOf(call.Form());
				var bet = s.BetOf(response.BetId);
				if (bet.CustomerId != call.Me.Id) throw ApiError.Forbidden("Only the bet maker picks the winner");
				foreach (var other in s.Responses.Values.Where(r => r.BetId == bet.Id))
				{
					other.HasWon = other == response;
				}
				bet.LastUpdated = DateTime.UtcNow;
				return null;
			});

			api.Get("bet/response", call =>
			{
				var s = call.Store;
				var me = call.Me.Id;
				var customerId = call.Q("CustomerId");
				var betId = call.Q("BetId");
				var criteria = call.Q("Criteria");
				var responses = s.Responses.Values.Where(r =>
					(customerId == null || r.CustomerId == customerId) && (betId == null || r.BetId == betId)
					&& s.CanSee(s.Bets[r.BetId], me) && Call.Matches(criteria, r.Content?.Text));
				// "Hits" sorts by the hit total the response is shown with.
				var page = call.Page(responses, new Dictionary<string, Func<BetResponse, object>>(StringComparer.OrdinalIgnoreCase)
				{
					{ "Hits", r => s.HitsOfResponse(r.Id).Total },
				});
				return new PagedResult<BetResponse>
				{
					PageNumber = page.PageNumber,
					PageSize = page.PageSize,
					Items = page.Items.Select(r => s.Show(r, me, call.Has("include", "EdgeData"), call.Has("include", "Customers"))).ToList(),
				};
			});
			#endregion

			#region Edge data and reminders
			api.Get("me/betedgedata", call =>
			{
				var s = call.Store;
				var me = call.Me.Id;
				return s.Bets.Values.Where(b => b.GetMember(me) != null && b.Status != BetStatus.Deleted)
					.OrderByDescending(b => b.Created).Select(b => s.EdgeOf(b, me)).ToList();
			});

			api.Put("me/betedgedata/seen", call =>
			{
				var bet = call.Store.BetOf(call.Q("betId"));
				call.Store.Seen.Add((call.Me.Id, bet.Id));
				return null;
			});

			// A member reminds the others; a reminder to accept needs someone who has not yet.
			api.Post("bet/{id}/reminder", call =>
			{
				var s = call.Store;
				var me = call.Me.Id;
				var bet = s.BetOf(call.Route("id"));
				if (bet.GetMember(me) == null) throw ApiError.Forbidden("Only members of the bet send reminders");
				var reminder = call.Json<SentReminder>();
				if (reminder.Type == ReminderType.Accept && !bet.Teams.SelectMany(t => t.Members).Any(m => m.Status == BetMemberStatus.Pending))
				{
					throw ApiError.Bad("Nobody is left to accept the bet");
				}
				reminder.Id = Store.NewId();
				reminder.BetId = bet.Id;
				reminder.CustomerId = me;
				reminder.Created = reminder.LastUpdated = DateTime.UtcNow;
				s.Reminders.Add(reminder);
				return reminder;
			});

			api.Get("bet/suggestion", call => call.Store.Data.BetSuggestions.OrderBy(b => b.Order).ToList(), open: true);
			#endregion
		}

		/// <summary>What the client may not set on a bet; its contents get ids.</summary>
		static void Keep(Bet bet, DateTime now)
		{
			bet.Customer = null;
			bet.EdgeData = null;
			bet.Hits = null;
			bet.Responses = new List<BetResponse>();
			bet.WinnerResponse = null;
			bet.Teams = bet.Teams ?? new List<BetTeam>();
			Store.Stamp(bet.Title, now);
			Store.Stamp(bet.Terms, now);
		}

		// What the caller puts on the route's bet: the store, the caller's id, the bet, the body and the time.
		static (Store, string, Bet, T, DateTime) Sent<T>(Call call)
		{
			var s = call.Store;
			return (s, call.Me.Id, s.BetOf(call.Route("betId")), call.Json<T>(), DateTime.UtcNow);
		}

		static Bet MakersBet(Call call)
		{
			var bet = call.Store.BetOf(call.Route("id"));
			if (bet.CustomerId != call.Me.Id) throw ApiError.Forbidden("Only the bet maker may do this");
			return bet;
		}

		/// <summary>A public bet, posted and not ended, that the customer is not in: anyone may accept or decline it.</summary>
		static bool Open(Bet bet, string customerId)
		{
			return bet.Privacy == BetPrivacy.All && bet.Status != BetStatus.Initialising && !Ending.Contains(bet.Status) && bet.GetMember(customerId) == null;
		}

		static BetMember InvitedMember(Call call, Bet bet)
		{
			var member = bet.GetMember(call.Me.Id);
			if (member == null || bet.CustomerId == call.Me.Id) throw ApiError.Forbidden("Not invited to this bet");
			return member;
		}

		static (Bet, BetTeam) TeamOf(Call call, string teamId)
		{
			var bet = call.Store.Bets.Values.FirstOrDefault(b => b.Teams.Any(t => t.Id == teamId));
			if (bet == null) throw ApiError.NotFound("Team");
			if (bet.CustomerId != call.Me.Id) throw ApiError.Forbidden("Only the bet maker may do this");
			return (bet, bet.Teams.First(t => t.Id == teamId));
		}

		static void SetStatus(Bet bet, BetStatus status)
		{
			var now = DateTime.UtcNow;
			bet.Status = status;
			bet.LastUpdated = now;
			if (Ending.Contains(status)) bet.Closed = now;
		}

		static BetTeam Copy(BetTeam team)
		{
			return NorneRix.Communication.JsonHelper.ToItem<BetTeam>(NorneRix.Communication.JsonHelper.ToJson(team));
		}
	}
}
