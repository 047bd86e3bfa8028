using System;
using System.Linq;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using Xunit;
using static NorneRix.Tests.Backend.Check;

namespace NorneRix.Tests.Backend
{
	/// <summary>
	/// The proxies' failure paths, and the proxy calls of the app that no app test makes, through
	/// the real proxies against the in-process backend.
	/// </summary>
	[Collection("backend")]
	public class ProxyTests
	{
		/// <summary>A customer signed up from an installation, with no password, logs in with it.</summary>
		[Fact]
		public async Task LogInWithInstallation()
		{
			var installation = Ok(await InstallationProxy.CreateAsync(new Installation { DeviceId = "device-1", OperatingSystem = DeviceOperatingSystem.Android }));
			ProxySettings.AccessToken = null;
			var bob = Ok(await CustomerProxy.CreateAsync(new Customer { FirstName = "Bob", EMail = "bob." + Guid.NewGuid().ToString("N") + "@mail.test", InstallationId = installation.Id }));
			ProxySettings.AccessToken = Ok(await MembershipProxy.LogInWithInstallationAsync(bob.EMail, installation.Id));
			Assert.Equal(bob.Id, Ok(await CustomerProxy.GetAsync()).Id);
		}

		/// <summary>
		/// The calls of a bet's action sheet and the people lists: reminders, acknowledging, a vote
		/// against, following a bet, one's followees and suggestions, accepted friends, linking Facebook.
		/// </summary>
		[Fact]
		public async Task BetAndSocialCalls()
		{
			var opponent = await User.SignUpAsync("Oda");
			var maker = await User.SignUpAsync("Mae");
			var invited = new BetTeam { Side = BetTeamSide.Opponent, Members = { new BetMember { CustomerId = opponent.Id, Status = BetMemberStatus.Pending } } };
			var bet = Ok(await BetProxy.CreateAsync(new Bet { Title = new Content { Type = ContentType.Text, Text = "Remind me" }, Privacy = BetPrivacy.All, Status = BetStatus.WaitingForAccept, Type = BetType.Custom, TeamFamily = BetTeamFamily.Solo, Teams = { invited } }));
			Assert.Equal(ReminderType.Accept, Ok(await ReminderProxy.RemindToAcceptAsync(bet.Id)).Type);

			opponent.Use();
			Ok(await BetEdgeDataProxy.AcknowledgeAsync(bet.Id));
			Assert.Equal(BetNotificationStatus.Seen, Ok(await BetEdgeDataProxy.GetAsync(new BetEdgeDataListFilter())).Single().NotificationStatus);
			Ok(await VoteProxy.VoteBetDownAsync(bet.Id));
			Ok(await FollowerProxy.FollowBetAsync(bet.Id));
			var edge = Ok(await BetProxy.GetAsync(bet.Id)).EdgeData;
			Assert.True(edge.HasVotedDown && edge.HasFollowed);
			Ok(await BetProxy.AcceptAsync(bet.Id));
			Assert.Equal(ReminderPitch.Firm, Ok(await ReminderProxy.RemindToPayAsync(bet.Id, ReminderPitch.Firm)).Pitch);

			Ok(await FollowerProxy.FollowCustomerAsync(maker.Id));
			Assert.Equal(maker.Id, Ok(await FollowerProxy.GetFolloweesAsync(0, 10)).Items.Single().Id);
			Ok(await FollowerProxy.GetSuggestedFolloweesAsync(0, 10));
			Ok(await FriendsProxy.AddFriendAsync(maker.Id));
			maker.Use();
			Ok(await FriendsProxy.AddFriendAsync(opponent.Id));
			Assert.Equal(opponent.Id, Ok(await FriendsProxy.GetAcceptedAsync(0, 10, null, "LastInteraction DESC")).Items.Single().Id);
			var facebook = new SocialNetworkFacebook { WriteToken = "EAA" + Guid.NewGuid().ToString("N") + "." + Guid.NewGuid().ToString("N"), ExpirationDate = DateTime.UtcNow.AddDays(60) };
			Assert.NotNull(Ok(await CustomerProxy.SetSocialNetworkAsync(facebook)).Id);
		}

		/// <summary>The lists that start a bet on a sports event: leagues, their events, suggestions.</summary>
		[Fact]
		public async Task SportsAndSuggestions()
		{
			Assert.NotEmpty(Ok(await SportProxy.GetLeaguesAsync(new LeagueListFilter { BetEnabled = true })));
			Assert.NotEmpty(Ok(await SportProxy.GetEventsAsync(new SportEventListFilter { IsLiveEvent = true })));
			Assert.NotEmpty(Ok(await BetSuggestionProxy.GetAsync()));
		}

		[Fact]
		public async Task ErrorPaths()
		{
			// No token, an unknown token: 401, which the app answers by logging out.
			ProxySettings.AccessToken = null;
			Assert.Null(Fails(await CustomerProxy.GetAsync(), 401));
			ProxySettings.AccessToken = "unknown";
			Assert.Null(Fails(await BetProxy.GetAsync("any"), 401));

			// An unknown id: 404, with a plain message that the app shows as it is.
			await User.SignUpAsync("Ann");
			Response response = await BetProxy.GetAsync("unknown");
			Assert.Null(Fails(response, 404));
			Assert.Equal("Bet not found", response.Message);

			// An e-mail that needs confirming: the reason phrase carries the code SDKError reads, as JSON.
			response = await InvitationProxy.SendAsync(new Invitation { Email = "friend@mail.test" });
			Assert.Equal((long)ErrorCodes.EmailConfirmationNeededCode, Fails(response, 403));
			Assert.Equal("Please confirm your e-mail address first", NorneRix.Framework.SDKError.FromResponse(response).Message);
		}
	}
}
