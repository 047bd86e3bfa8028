// Stands in for the app's REST backend: likes and votes on bets and responses, comments (posts) on
// bets and responses, message threads and messages, and the signed-in customer's news feed.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Routing;
using NorneRix.DataObjects;

namespace NorneRix.Server
{
	/// <summary>
	/// Registers the interaction routes on the given builder, each handler taking a Call whose
	/// Store holds the shared likes, votes, posts, threads, messages and stories that every route
	/// reads and changes in place. Likes and votes are mapped twice, once for bets and once for
	/// responses, and a target function first turns the route id into the stored object's Id. New
	/// records get a fresh Store.NewId and UtcNow stamps, overwriting whatever the body carried.
	/// Lists go through call.Page. Posts and messages are stored with no Customer, and ShowPost or
	/// Show attaches the customer on the way out.
	/// </summary>
	public static class InteractionEndpoints
	{
		public static void Map(IEndpointRouteBuilder api)
		{
			#region Likes and votes
			foreach (var kind in new[] { "bet/{id}", "bet/response/{id}" })
			{
				Func<Call, string> target = kind == "bet/{id}"
					? (Func<Call, string>)(call => call.Store.BetOf(call.Route("id")).Id)
					: call => call.Store.ResponseOf(call.Route("id")).Id;

				api.Post(kind + "/like", call =>
				{
					var id = target(call);
					var me = call.Me.Id;
					if (!call.Store.Likes.Any(l => l.TargetId == id && l.CustomerId == me))
					{
						call.Store.Likes.Add(new Like { Id = Store.NewId(), CustomerId = me, TargetId = id, Created = DateTime.UtcNow, LastUpdated = DateTime.UtcNow });
					}
					return null;
				});

				api.Delete(kind + "/like", call =>
				{
					var id = target(call);
					var me = call.Me.Id;
					if (call.Store.Likes.RemoveAll(l => l.TargetId == id && l.CustomerId == me) == 0) throw ApiError.NotFound("Like");
					return null;
				});

				api.Get(kind + "/like", call =>
				{
					var id = target(call);
					return call.Page(call.Store.Likes.Where(l => l.TargetId == id));
				});

				// One vote per customer: voting the other way changes it.
				foreach (var up in new[] { true, false })
				{
					var path = kind + (up ? "/voteUp" : "/voteDown");
					api.Post(path, call =>
					{
						var id = target(call);
						var me = call.Me.Id;
						call.Store.Votes.RemoveAll(v => v.TargetId == id && v.CustomerId == me);
						call.Store.Votes.Add(new Vote { Id = Store.NewId(), CustomerId = me, TargetId = id, Up = up, Created = DateTime.UtcNow, LastUpdated = DateTime.UtcNow });
						return null;
					});

					api.Get(path, call =>
					{
						var id = target(call);
						return call.Page(call.Store.Votes.Where(v => v.TargetId == id && v.Up == up));
					});
				}
			}
			#endregion

			#region Posts
			api.Post("bet/response/{id}/post", call =>
			{
				var response = call.Store.ResponseOf(call.Route("id"));
				return AddPost(call, response.BetId, response.Id);
			});

			// A comment on the bet itself: it has no response.
			api.Post("bet/{id}/post", call => AddPost(call, call.Store.BetOf(call.Route("id")).Id, null));

			// The comments of a bet are those on it and on its responses.
			api.Get("bet/{id}/post", call =>
			{
				var s = call.Store;
				var bet = s.BetOf(call.Route("id"));
				var page = call.Page(s.Posts.Where(p => p.BetId == bet.Id).Cast<BetPost>());
				return Shown(call, page);
			});

			api.Get("bet/response/{id}/post", call =>
			{
				var s = call.Store;
				var response = s.ResponseOf(call.Route("id"));
				return Shown(call, call.Page(s.Posts.Where(p => p.BetResponseId == response.Id)));
			});
			#endregion

			#region Messages
			// The creator always takes part, first; a thread is seen by all who take part.
			api.Post("me/messagethread", call =>
			{
				var thread = call.Json<Thread>();
				thread.Id = Store.NewId();
				thread.CustomerId = call.Me.Id;
				thread.CustomerIds = new[] { thread.CustomerId }.Concat(thread.CustomerIds ?? new List<string>()).Distinct().ToList();
				thread.Created = thread.LastUpdated = DateTime.UtcNow;
				call.Store.Threads[thread.Id] = thread;
				return thread;
			});

			api.Post("me/messagethread/{threadId}/message", call =>
			{
				var s = call.Store;
				var thread = ThreadOf(call);
				var message = call.Json<Message>();
				var now = DateTime.UtcNow;
				message.Id = Store.NewId();
				message.ThreadId = thread.Id;
				message.CustomerId = call.Me.Id;
				message.Created = message.LastUpdated = now;
				Store.Stamp(message.Content, now);
				s.Serve(message.Content, call.BaseUri);
				message.Customer = null;
				s.Messages.Add(message);
				thread.LastUpdated = now;
				var from = s.Light(message.CustomerId)?.Name;
				foreach (var to in thread.CustomerIds.Where(id => id != message.CustomerId))
				{
					s.Push(to, PushNotificationKeys.ThreadId, thread.Id, message.CustomerId, "New message", from + " sent you a message");
				}
				return Show(s, message);
			});

			api.Get("me/messagethread", call =>
			{
				var me = call.Me.Id;
				return call.Page(call.Store.Threads.Values.Where(t => t.CustomerIds.Contains(me)));
			});

			api.Get("me/messagethread/{threadId}/message", call =>
			{
				var s = call.Store;
				var thread = ThreadOf(call);
				var page = call.Page(s.Messages.Where(m => m.ThreadId == thread.Id));
				page.Items = page.Items.Select(m => Show(s, m)).ToList();
				return page;
			});
			#endregion

			// The stories of the bets the customer may see; Criteria looks in their titles, terms,
			// hash tags and makers' names. Each story carries its bet, with the maker.
			api.Get("me/newsfeed", call =>
			{
				var s = call.Store;
				var me = call.Me.Id;
				var criteria = call.Q("Criteria");
				var stories = s.Stories.Where(st =>
				{
					var bet = s.Bets[st.BetId];
					var maker = s.Light(bet.CustomerId);
					return s.CanSee(bet, me) && Call.Matches(criteria, bet.Title?.Text, bet.Terms?.Text,
						bet.HashTags == null ? null : string.Join(" ", bet.HashTags), maker?.Name, maker?.UserName);
				});
				var page = call.Page(stories);
				var edgeData = call.Has("include", "EdgeData");
				page.Items = page.Items.Select(st => new NewsFeedStory
				{
					Id = st.Id,
					Created = st.Created,
					LastUpdated = st.LastUpdated,
					BetId = st.BetId,
					Bet = s.Show(s.Bets[st.BetId], me, edgeData, true),
				}).ToList();
				return page;
			});
		}

		// The caller's comment (the body) on the bet, or on one of its responses.
		static BetResponsePost AddPost(Call call, string betId, string responseId)
		{
			var s = call.Store;
			var post = call.Json<BetResponsePost>();
			var now = DateTime.UtcNow;
			post.Id = Store.NewId();
			post.BetResponseId = responseId;
			post.BetId = betId;
			post.CustomerId = call.Me.Id;
			post.Customer = null;
			post.Created = post.LastUpdated = now;
			Store.Stamp(post.Content, now);
			s.Posts.Add(post);
			return s.ShowPost(post, true);
		}

		static PagedResult<T> Shown<T>(Call call, PagedResult<T> page) where T : BetPost
		{
			page.Items = page.Items.Select(p => call.Store.ShowPost(p, call.Has("include", "Customers"))).ToList();
			return page;
		}

		static Thread ThreadOf(Call call)
		{
			var me = call.Me.Id;
			if (!call.Store.Threads.TryGetValue(call.Route("threadId") ?? "", out var thread) || !thread.CustomerIds.Contains(me)) throw ApiError.NotFound("Message thread");
			return thread;
		}

		static Message Show(Store s, Message message)
		{
			var shown = NorneRix.Communication.JsonHelper.ToItem<Message>(NorneRix.Communication.JsonHelper.ToJson(message));
			shown.Customer = s.Light(message.CustomerId);
			return shown;
		}
	}
}
