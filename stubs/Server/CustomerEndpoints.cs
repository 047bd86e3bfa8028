// Stands in for the app's REST backend: customers (sign-up, me, profile updates, search and contact
// matching), their linked social networks and their stats.
using System;
using System.Linq;
using Microsoft.AspNetCore.Routing;
using NorneRix.DataObjects;

namespace NorneRix.Server
{
	public static class CustomerEndpoints
	{
		public static void Map(IEndpointRouteBuilder api)
		{
			api.Get("me", call => call.Store.Full(call.Me));

			api.Get("customer/{id}", call =>
			{
				return call.Store.Full(call.Store.AccountOf(call.Route("id"))).ToLightObject();
			});

			// Sign-up. The clear password travels in PasswordHash; it is kept apart and never sent
			// back. An e-mail address gets a confirmation code.
			api.Post("customer", call =>
			{
				var s = call.Store;
				var customer = call.Json<Customer>();
				if (string.IsNullOrWhiteSpace(customer.EMail) && string.IsNullOrWhiteSpace(customer.MobilePhone))
				{
					throw ApiError.Bad("An e-mail address or a mobile phone is required");
				}
				CheckUnique(s, customer, null);
				var now = DateTime.UtcNow;
				var account = new Account { Customer = customer, Password = customer.PasswordHash };
				customer.Id = Store.NewId();
				customer.Created = customer.LastUpdated = now;
				customer.PasswordHash = null;
				customer.Name = NameOf(customer);
				s.Accounts[customer.Id] = account;
				if (!string.IsNullOrWhiteSpace(customer.EMail)) s.MailCode(account);
				return s.Full(account);
			}, open: true);

			api.Put("customer/{id}", call =>
			{
				var s = call.Store;
				var me = call.Me;
				var account = s.AccountOf(call.Route("id"));
				if (account != me) throw ApiError.Forbidden("Only the customer may change the profile");
				var update = call.Json<Customer>();
				CheckUnique(s, update, me.Id);
				var customer = me.Customer;
				var emailChanged = !string.Equals(update.EMail, customer.EMail, StringComparison.OrdinalIgnoreCase);
				customer.EMail = update.EMail;
				if (emailChanged)
				{
					// A new address needs confirming again.
					me.EMailConfirmed = false;
					if (!string.IsNullOrWhiteSpace(customer.EMail)) s.MailCode(me);
				}
				customer.UserName = update.UserName;
				customer.FirstName = update.FirstName;
				customer.LastName = update.LastName;
				customer.Name = update.Name;
				customer.Name = NameOf(customer);
				customer.MobilePhone = update.MobilePhone;
				customer.CarrierCode = update.CarrierCode;
				customer.Link = update.Link;
				customer.InstallationId = update.InstallationId ?? customer.InstallationId;
				var avatar = update.Avatar;
				if (avatar != null && avatar.Type == ContentType.Photo && !string.IsNullOrWhiteSpace(avatar.ResourceId))
				{
					// The avatar refers to a photo made from an upload.
					if (!s.Photos.TryGetValue(avatar.ResourceId, out var photo)) throw ApiError.NotFound("Photo");
					avatar.Width = photo.Width;
					avatar.Height = photo.Height;
					avatar.Url = call.BaseUri + s.Directory + "/photo/" + photo.Id;
				}
				Store.Stamp(avatar, DateTime.UtcNow);
				customer.Avatar = avatar;
				customer.LastUpdated = DateTime.UtcNow;
				return s.Full(me);
			});

			// Search by criteria, or match contacts by e-mail, phone or Facebook id.
			api.Get("customer", call =>
			{
				var s = call.Store;
				var emails = call.All("emails");
				var phones = call.All("phones").Select(Digits).ToList();
				var facebookIds = call.All("facebookIds");
				var criteria = call.Q("criteria");
				var found = s.Accounts.Values.Where(a =>
					emails.Count + phones.Count + facebookIds.Count == 0
						? Call.Matches(criteria, a.Customer.UserName, a.Customer.Name, a.Customer.FirstName, a.Customer.LastName, a.Customer.EMail)
						: emails.Any(e => string.Equals(e, a.Customer.EMail, StringComparison.OrdinalIgnoreCase)) ||
						  (a.Customer.MobilePhone != null && phones.Contains(Digits(a.Customer.MobilePhone))) ||
						  (a.Facebook?.ProfileId != null && facebookIds.Contains(a.Facebook.ProfileId)));
				return call.Page(found.Select(a => s.Show(s.Full(a).ToLightObject(), call)));
			});

			api.Put("me/facebook", call =>
			{
				var me = call.Me;
				return me.Facebook = Link(call, me, call.Json<SocialNetworkFacebook>(), a => a.Facebook);
			});

			api.Put("me/twitter", call =>
			{
				var me = call.Me;
				return me.Twitter = Link(call, me, call.Json<SocialNetworkTwitter>(), a => a.Twitter);
			});

			api.Get("customer/{id}/stats", call =>
			{
				var account = call.Store.AccountOf(call.Route("id"));
				return new CustomerStats { Id = account.Id, Created = account.Customer.Created, LastUpdated = account.Customer.LastUpdated };
			});
		}

		/// <summary>A profile may be linked to one customer only; the message names the "network" as the app looks for.</summary>
		static T Link<T>(Call call, Account me, T network, Func<Account, SocialNetwork> linked) where T : SocialNetwork
		{
			// A Facebook profile is the token's user.
			if (network is SocialNetworkFacebook facebook && facebook.WriteToken != null) facebook.ProfileId = FacebookGraph.UserOf(facebook.WriteToken);
			var taken = call.Store.Accounts.Values.Any(a => a != me && linked(a) != null &&
				network.ProfileId != null && linked(a).ProfileId == network.ProfileId);
			if (taken) throw ApiError.Bad("This social network profile is linked to another account");
			var now = DateTime.UtcNow;
			network.Id = linked(me)?.Id ?? Store.NewId();
			network.Created = linked(me)?.Created ?? now;
			network.LastUpdated = now;
			me.Customer.LastUpdated = now;
			return network;
		}

		static void CheckUnique(Store s, Customer customer, string self)
		{
			foreach (var other in s.Accounts.Values.Where(a => a.Id != self).Select(a => a.Customer))
			{
				if (!string.IsNullOrWhiteSpace(customer.EMail) && string.Equals(customer.EMail, other.EMail, StringComparison.OrdinalIgnoreCase))
					throw new ApiError(409, "This e-mail address is already registered");
				if (!string.IsNullOrWhiteSpace(customer.UserName) && string.Equals(customer.UserName, other.UserName, StringComparison.OrdinalIgnoreCase))
					throw new ApiError(409, "This user name is taken");
			}
		}

		/// <summary>The name shown: the first and last names when there are any (a changed one replaces the Name sent back), else the Name given.</summary>
		static string NameOf(Customer customer)
		{
			var full = string.Join(" ", new[] { customer.FirstName, customer.LastName }.Where(n => !string.IsNullOrWhiteSpace(n)));
			return full.Length > 0 ? full : string.IsNullOrWhiteSpace(customer.Name) ? null : customer.Name;
		}

		static string Digits(string phone)
		{
			return new string(phone.Where(char.IsDigit).ToArray());
		}
	}
}
