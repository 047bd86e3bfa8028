// Stands in for the app's REST backend: friends (requests and acceptance), followers and followees
// with suggestions, and invitations sent by the signed-in customer.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Routing;
using NorneRix.Communication;
using NorneRix.DataObjects;

namespace NorneRix.Server
{
	/// <summary>
	/// Registers the friend, follow and invitation routes, keeping all state in the Call's Store,
	/// where friendships and follows are Link records with From, To, Accepted and Created. A
	/// friendship is a single Link whichever way it was asked, so Friends matches either end and
	/// returns the other one. A follow has a direction and is stored already accepted. Every
	/// customer list becomes lights, is filtered by the criteria query on user name and names, and
	/// is paged by the shared Page helper.
	/// </summary>
	public static class SocialEndpoints
	{
		public static void Map(IEndpointRouteBuilder api)
		{
			#region Friends
			// A request to someone who already asked accepts theirs.
			api.Post("me/friends", call =>
			{
				var s = call.Store;
				var me = call.Me;
				var other = s.AccountOf(call.Form());
				if (other == me) throw ApiError.Bad("A customer can't befriend themselves");
				var theirs = s.Friendships.FirstOrDefault(f => f.From == other.Id && f.To == me.Id);
				if (theirs != null)
				{
					theirs.Accepted = true;
				}
				else if (!s.Friendships.Any(f => f.From == me.Id && f.To == other.Id))
				{
					s.Friendships.Add(new Link { From = me.Id, To = other.Id, Created = DateTime.UtcNow });
				}
				return null;
			});

			api.Delete("me/friends/{customerId}", call =>
			{
				var me = call.Me;
				var id = call.Route("customerId");
				if (call.Store.Friendships.RemoveAll(f => f.Joins(me.Id, id)) == 0) throw ApiError.NotFound("Friendship");
				return null;
			});

			api.Get("me/friends", call => Friends(call, call.Me.Id, f => true));
			api.Get("me/friends/accepted", call => Friends(call, call.Me.Id, f => f.Accepted));
			api.Get("me/friends/sent", call => Friends(call, call.Me.Id, f => !f.Accepted && f.From == call.Me.Id));
			api.Get("me/friends/received", call => Friends(call, call.Me.Id, f => !f.Accepted && f.To == call.Me.Id));
			api.Get("customer/{id}/friends/accepted", call =>
			{
				return Friends(call, call.Store.AccountOf(call.Route("id")).Id, f => f.Accepted);
			});
			#endregion

			#region Followers
			api.Post("me/followees", call =>
			{
				var s = call.Store;
				var me = call.Me;
				var other = s.AccountOf(call.Form());
				if (other == me) throw ApiError.Bad("A customer can't follow themselves");
				if (!s.Follows.Any(f => f.From == me.Id && f.To == other.Id))
				{
					s.Follows.Add(new Link { From = me.Id, To = other.Id, Accepted = true, Created = DateTime.UtcNow });
				}
				return null;
			});

			api.Delete("me/followees/{customerId}", call =>
			{
				var me = call.Me;
				var id = call.Route("customerId");
				if (call.Store.Follows.RemoveAll(f => f.From == me.Id && f.To == id) == 0) throw ApiError.NotFound("Followee");
				return null;
			});

			api.Get("me/followees", call => Followees(call, call.Me.Id));
			api.Get("customer/{id}/followees", call => Followees(call, call.Store.AccountOf(call.Route("id")).Id));
			api.Get("me/followers", call => Followers(call, call.Me.Id));
			api.Get("customer/{id}/followers", call => Followers(call, call.Store.AccountOf(call.Route("id")).Id));

			// Whom the people I follow follow, then everyone else; never me or whom I follow.
			api.Get("me/suggestedfollowees", call =>
			{
				var s = call.Store;
				var me = call.Me.Id;
				var mine = s.Follows.Where(f => f.From == me).Select(f => f.To).ToHashSet();
				var candidates = s.Accounts.Keys.Where(id => id != me && !mine.Contains(id))
					.OrderByDescending(id => s.Follows.Count(f => f.To == id && mine.Contains(f.From)));
				return Page(call, s.Lights(candidates));
			});
			#endregion

			#region Invitations
			// Inviting others by e-mail or phone needs the customer's own e-mail confirmed first.
			api.Post("me/invitation", call =>
			{
				var me = call.Me;
				if (!string.IsNullOrWhiteSpace(me.Customer.EMail) && !me.EMailConfirmed)
				{
					throw new ApiError(403, "Please confirm your e-mail address first", ErrorCodes.EmailConfirmationNeededCode);
				}
				var sent = new List<SentInvitation>();
				foreach (var invitation in call.Json<List<SentInvitation>>())
				{
					if (string.IsNullOrWhiteSpace(invitation.Email) && string.IsNullOrWhiteSpace(invitation.PhoneNumber))
					{
						throw ApiError.Bad("An invitation needs an e-mail address or a phone number");
					}
					invitation.Id = Store.NewId();
					invitation.CustomerId = me.Id;
					invitation.Created = invitation.LastUpdated = DateTime.UtcNow;
					sent.Add(invitation);
				}
				call.Store.Invitations.AddRange(sent);
				return sent;
			});

			api.Get("me/invitation", call =>
			{
				var me = call.Me;
				return call.Store.Invitations.Where(i => i.CustomerId == me.Id).ToList();
			});
			#endregion
		}

		static PagedResult<CustomerLight> Friends(Call call, string customerId, Func<Link, bool> which)
		{
			var ids = call.Store.Friendships.Where(f => (f.From == customerId || f.To == customerId) && which(f))
				.OrderBy(f => f.Created).Select(f => f.From == customerId ? f.To : f.From);
			return Page(call, call.Store.Lights(ids));
		}

		static PagedResult<CustomerLight> Followees(Call call, string customerId)
		{
			return Page(call, call.Store.Lights(call.Store.Follows.Where(f => f.From == customerId).Select(f => f.To)));
		}

		static PagedResult<CustomerLight> Followers(Call call, string customerId)
		{
			return Page(call, call.Store.Lights(call.Store.Follows.Where(f => f.To == customerId).Select(f => f.From)));
		}

		static PagedResult<CustomerLight> Page(Call call, IEnumerable<CustomerLight> customers)
		{
			var criteria = call.Q("criteria");
			return call.Page(customers.Where(c => Call.Matches(criteria, c.UserName, c.Name, c.FirstName, c.LastName)).Select(c => call.Store.Show(c, call)));
		}
	}
}
