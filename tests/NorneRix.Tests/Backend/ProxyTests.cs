using System;
using System.Collections.Generic;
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
	/// <summary>Each group of proxy calls, through the real proxies, against the in-process backend.</summary>
	[Collection("backend")]
	public class ProxyTests
	{
		readonly BackendFixture backend;

		public ProxyTests(BackendFixture backend)
		{
			this.backend = backend;
		}

		static Content Text(string text) { return new Content { Type = ContentType.Text, Text = text, Format = ContentFormat.PlainText }; }

		/// <summary>A new token of that Facebook user, as the Facebook stand-in gives them.</summary>
		static string FacebookToken(string user) { return "EAA" + Guid.NewGuid().ToString("N") + "." + user; }

		/// <summary>A bet of the signed-in customer, with the given customers invited to the Opponent team.</summary>
		static async Task<Bet> CreateBetAsync(string title, BetPrivacy privacy = BetPrivacy.All, BetStatus status = BetStatus.WaitingForAccept, params User[] invited)
		{
			var opponents = new BetTeam { Side = BetTeamSide.Opponent };
			opponents.Members.AddRange(invited.Select(u => new BetMember { CustomerId = u.Id, Status = BetMemberStatus.Pending }));
			var bet = new Bet { Title = Text(title), Privacy = privacy, Status = status, Type = BetType.Custom, TeamFamily = BetTeamFamily.Solo };
			if (invited.Length > 0) bet.Teams.Add(opponents);
			return Ok(await BetProxy.CreateAsync(bet));
		}

		[Fact]
		public async Task Session()
		{
			var ann = await User.SignUpAsync("Ann");
			Assert.True(ann.Customer.HasPassword);
			Assert.Equal(401, (int)(await MembershipProxy.LogInWithPasswordAsync(ann.Customer.EMail, "wrong")).StatusCode);

			// Installation: the customer signed up from this installation.
			var installation = Ok(await InstallationProxy.CreateAsync(new Installation { DeviceId = "device-1", OperatingSystem = DeviceOperatingSystem.Android }));
			ProxySettings.AccessToken = null;
			var bob = Ok(await CustomerProxy.CreateAsync(new Customer { FirstName = "Bob", EMail = "bob." + Guid.NewGuid().ToString("N") + "@mail.test", InstallationId = installation.Id }));
			Assert.False(bob.HasPassword);
			ProxySettings.AccessToken = Ok(await MembershipProxy.LogInWithInstallationAsync(bob.EMail, installation.Id));
			Assert.Equal(bob.Id, Ok(await CustomerProxy.GetAsync()).Id);
			Assert.Equal(401, (int)(await MembershipProxy.LogInWithInstallationAsync(ann.Customer.EMail, installation.Id)).StatusCode);

			// Facebook: an unknown profile signs up a new customer, who is new only the first time;
			// the profile is the token's user, whatever the token. Graph refuses a token it did not give.
			var facebookUser = Guid.NewGuid().ToString("N");
			ProxySettings.AccessToken = Ok(await MembershipProxy.LogInWithFacebookAsync(FacebookToken(facebookUser)));
			var first = Ok(await CustomerProxy.GetAsync());
			Assert.True(first.IsNew);
			ProxySettings.AccessToken = Ok(await MembershipProxy.LogInWithFacebookAsync(FacebookToken(facebookUser)));
			var again = Ok(await CustomerProxy.GetAsync());
			Assert.Equal(first.Id, again.Id);
			Assert.False(again.IsNew);
			Fails(await MembershipProxy.LogInWithFacebookAsync("fb-" + facebookUser), 401);

			// Reset: the mailed code logs in once and allows a new password without the old one.
			Ok(await MembershipProxy.ResetPasswordAsync(ann.Customer.EMail));
			var code = backend.MailedCode(ann.Id);
			ProxySettings.AccessToken = Ok(await MembershipProxy.LogInWithCodeAsync(ann.Customer.EMail, code));
			Ok(await MembershipProxy.ChangePasswordAsync(null, "new & secret"));
			Assert.Equal(401, (int)(await MembershipProxy.LogInWithCodeAsync(ann.Customer.EMail, code)).StatusCode);
			Assert.Equal(401, (int)(await MembershipProxy.LogInWithPasswordAsync(ann.Customer.EMail, ann.Password)).StatusCode);
			ProxySettings.AccessToken = Ok(await MembershipProxy.LogInWithPasswordAsync(ann.Customer.EMail, "new & secret"));
			// A password session must give the current password.
			Fails(await MembershipProxy.ChangePasswordAsync("wrong", "other"), 403);
			Ok(await MembershipProxy.ChangePasswordAsync("new & secret", "other+pw"));
		}

		[Fact]
		public async Task Customers()
		{
			var tag = "Tag" + Guid.NewGuid().ToString("N").Substring(0, 8);
			var bob = await User.SignUpAsync("Bob", tag);
			await User.SignUpAsync("Cid", tag);
			var ann = await User.SignUpAsync("Ann", tag);

			var me = Ok(await CustomerProxy.GetAsync());
			Assert.Equal(ann.Id, me.Id);
			Assert.Equal("Ann " + tag, me.Name);
			me.Link = "ann.example";
			Assert.Equal("ann.example", Ok(await CustomerProxy.UpdateAsync(me)).Link);
			Assert.Equal("ann.example", Ok(await CustomerProxy.GetAsync(ann.Id)).Link);
			bob.Use();
			Fails(await CustomerProxy.UpdateAsync(me), 403);

			var filter = new CustomerListFilter { Criteria = tag.ToLowerInvariant() };
			var page0 = Ok(await CustomerProxy.GetAsync(filter, 0, 2, "FirstName ASC"));
			Assert.Equal(new[] { "Ann", "Bob" }, page0.Items.Select(c => c.FirstName));
			Assert.True(page0.NextPageExists);
			var page1 = Ok(await CustomerProxy.GetAsync(filter, 1, 2, "FirstName ASC"));
			Assert.Equal("Cid", page1.Items.Single().FirstName);
			var contacts = Ok(await CustomerProxy.GetAsync(new ContactListFilter { Emails = new[] { bob.Customer.EMail.ToUpperInvariant() } }));
			Assert.Equal(bob.Id, contacts.Items.Single().Id);

			// A linked Facebook profile logs its customer in, and can't be linked to another.
			var facebookUser = Guid.NewGuid().ToString("N");
			var facebook = new SocialNetworkFacebook { WriteToken = FacebookToken(facebookUser), ExpirationDate = DateTime.UtcNow.AddDays(60) };
			Assert.NotNull(Ok(await CustomerProxy.SetSocialNetworkAsync(facebook)).Id);
			ProxySettings.AccessToken = Ok(await MembershipProxy.LogInWithFacebookAsync(FacebookToken(facebookUser)));
			Assert.Equal(bob.Id, Ok(await CustomerProxy.GetAsync()).Id);
			ann.Use();
			facebook.WriteToken = FacebookToken(facebookUser);
			var taken = await CustomerProxy.SetSocialNetworkAsync(facebook);
			Fails(taken, 400);
			Assert.Contains("network", taken.Message);
		}

		[Fact]
		public async Task Bets()
		{
			var opponent = await User.SignUpAsync("Opal");
			var maker = await User.SignUpAsync("Max");

			// A draft is not posted until it is sent with an update, as the app does.
			var draft = await CreateBetAsync("Run 5k", status: BetStatus.Initialising, invited: opponent);
			Assert.Equal(maker.Id, draft.Customer.Id);
			Assert.Equal(BetTeamSide.BetMaker, draft.EdgeData.Team.Side);
			Assert.Equal(BetMemberStatus.Confirmed, draft.GetTeamBySide(BetTeamSide.BetMaker).Members.Single().Status);
			Assert.DoesNotContain(Ok(await BetProxy.GetAsync(new MyChallengesFilter(maker.Customer) { OnlyPosted = true }, 0, 10, "Created DESC")).Items, b => b.Id == draft.Id);
			draft.Status = BetStatus.WaitingForAccept;
			var sent = Ok(await BetProxy.UpdateAsync(draft));
			Assert.Equal(BetStatus.WaitingForAccept, sent.Status);
			var second = await CreateBetAsync("Swim 1k", invited: opponent);
			var mine = Ok(await BetProxy.GetAsync(new MyChallengesFilter(maker.Customer) { OnlyPosted = true }, 0, 10, "Created DESC")).Items;
			Assert.Equal(new[] { second.Id, sent.Id }, mine.Select(b => b.Id));
			Assert.Equal(2, Ok(await BetProxy.GetAsync(new List<string> { sent.Id, second.Id, "unknown" })).Count);

			opponent.Use();
			Assert.Equal(BetMemberStatus.Pending, Ok(await BetProxy.GetAsync(sent.Id)).EdgeData.Team.MemberStatus);
			var pending = Ok(await BetProxy.GetAsync(new PendingChallengesFilter(opponent.Customer), 0, 10, "Created DESC")).Items;
			Assert.Contains(pending, b => b.Id == sent.Id);
			Ok(await BetProxy.AcceptAsync(sent.Id));
			Ok(await BetProxy.DenyAsync(second.Id));
			Assert.Equal(BetStatus.Accepted, Ok(await BetProxy.GetAsync(sent.Id)).Status);
			Assert.Equal(BetStatus.Rejected, Ok(await BetProxy.GetAsync(second.Id)).Status);
			var joined = Ok(await BetProxy.GetAsync(new JoinedChallengesFilter(opponent.Customer) { OnlyAccepted = true }, 0, 10, "Created DESC")).Items;
			Assert.Equal(sent.Id, joined.Single().Id);
			Fails(await BetProxy.CancelAsync(sent.Id), 403);

			maker.Use();
			Ok(await BetProxy.CancelAsync(sent.Id));
			var cancelled = Ok(await BetProxy.GetAsync(sent.Id));
			Assert.Equal(BetStatus.Cancelled, cancelled.Status);
			Assert.NotNull(cancelled.Closed);
			Ok(await BetProxy.SetStatusAsync(second.Id, BetStatus.Deleted));
			Assert.Empty(Ok(await BetProxy.GetAsync(new List<string> { second.Id })));
		}

		[Fact]
		public async Task TeamsAndMembers()
		{
			var joiner = await User.SignUpAsync("Jo");
			var maker = await User.SignUpAsync("Mia");
			var bet = await CreateBetAsync("Plank 3 minutes");

			joiner.Use();
			Fails(await BetTeamProxy.SetTeamAsync(bet.Id, new BetTeam { BetId = bet.Id, Side = BetTeamSide.Opponent, Members = { new BetMember { CustomerId = maker.Id } } }), 403);
			var team = Ok(await BetTeamProxy.SetTeamAsync(bet.Id, new BetTeam { BetId = bet.Id, Side = BetTeamSide.Opponent, Members = { new BetMember { CustomerId = joiner.Id, Status = BetMemberStatus.Confirmed } } }));
			Assert.Equal("Jo", team.Members.Single().Customer.FirstName);
			Assert.Equal(BetTeamSide.Opponent, Ok(await BetProxy.GetAsync(bet.Id)).EdgeData.Team.Side);
			Assert.Equal(2, Ok(await BetTeamProxy.GetAsync(bet.Id, 0, 10, "Created ASC")).Items.Count);
			Fails(await BetTeamProxy.SetWinnerAsync(team.Id), 403);

			maker.Use();
			Ok(await BetTeamProxy.SetWinnerAsync(team.Id));
			var closed = Ok(await BetProxy.GetAsync(bet.Id));
			Assert.Equal(BetStatus.Closed, closed.Status);
			Assert.Equal(BetTeamStatus.Won, closed.GetTeamBySide(BetTeamSide.Opponent).Status);
			Assert.Equal(BetTeamStatus.Lost, closed.GetTeamBySide(BetTeamSide.BetMaker).Status);
			Ok(await BetTeamProxy.DeleteTeamAsync(team.Id));
			Assert.Equal(BetTeamSide.BetMaker, Ok(await BetTeamProxy.GetAsync(bet.Id, 0, 10, "Created ASC")).Items.Single().Side);
			Fails(await BetTeamProxy.DeleteTeamAsync(team.Id), 404);
		}

		[Fact]
		public async Task Responses()
		{
			var responder = await User.SignUpAsync("Rae");
			var maker = await User.SignUpAsync("Moe");
			var bet = await CreateBetAsync("Juggle 3 balls");
			var first = Ok(await BetResponseProxy.SetBetResponse(bet.Id, new BetResponse { Content = Text("maker's try") }));

			responder.Use();
			var response = Ok(await BetResponseProxy.SetBetResponse(bet.Id, new BetResponse { Content = Text("my try"), Label = BetResponseLabel.Attempt }));
			Assert.Equal(responder.Id, response.Customer.Id);
			Assert.Equal(1, Ok(await BetProxy.GetAsync(bet.Id)).EdgeData.ResponsesCount);
			var list = Ok(await BetResponseProxy.GetAsync(new BetResponseListFilter { BetId = bet.Id }, 0, 10, "Created DESC"));
			Assert.Equal(new[] { "my try", "maker's try" }, list.Items.Select(r => r.Content.Text));
			Assert.Equal(response.Id, Ok(await BetResponseProxy.GetAsync(new BetResponseListFilter { BetId = bet.Id, CustomerId = responder.Id }, 0, 10, "Created DESC")).Items.Single().Id);
			Fails(await BetResponseProxy.SetWinnerAsync(response.Id), 403);

			maker.Use();
			var last = Ok(await BetResponseProxy.SetBetResponse(bet.Id, new BetResponse { Content = Text("maker's last try") }));
			// Most popular: by the hit total; on the rise: the last changed first.
			Ok(await HitProxy.CreateAsync(new Dictionary<string, Hits> { { response.Id, new Hits { PlayedToEnd = 3 } }, { first.Id, new Hits { PlayedToEnd = 1 } } }));
			Assert.Equal(new[] { response.Id, first.Id, last.Id }, Ok(await BetResponseProxy.GetAsync(new BetResponseListFilter { BetId = bet.Id }, 0, 10, "Hits DESC")).Items.Select(r => r.Id));
			Ok(await BetResponseProxy.SetBetResponse(bet.Id, first));
			Assert.Equal(new[] { first.Id, last.Id, response.Id }, Ok(await BetResponseProxy.GetAsync(new BetResponseListFilter { BetId = bet.Id }, 0, 10, "LastUpdated DESC")).Items.Select(r => r.Id));
			Ok(await BetResponseProxy.SetWinnerAsync(response.Id));
			var won = Ok(await BetProxy.GetAsync(bet.Id));
			Assert.Equal(response.Id, won.WinnerResponse.Id);
			Assert.Equal(3, won.Hits.Responses);

			responder.Use();
			Ok(await BetResponseProxy.DeleteBetResponse(response.Id));
			Assert.Equal(2, Ok(await BetResponseProxy.GetAsync(new BetResponseListFilter { BetId = bet.Id }, 0, 10, "Created DESC")).Items.Count);
			Fails(await BetResponseProxy.DeleteBetResponse(response.Id), 404);
		}

		[Fact]
		public async Task Posts()
		{
			await User.SignUpAsync("Pia");
			var bet = await CreateBetAsync("Sing a song");
			var response = Ok(await BetResponseProxy.SetBetResponse(bet.Id, new BetResponse { Content = Text("la la") }));
			var commenter = await User.SignUpAsync("Cal");

			var post = Ok(await PostProxy.CreateAsync(new BetResponsePost { BetResponseId = response.Id, Content = Text("nice one") }));
			Assert.Equal(bet.Id, post.BetId);
			Assert.Equal(commenter.Id, post.CustomerId);
			var onBet = Ok(await PostProxy.CreateAsync(new BetPost { BetId = bet.Id, Content = Text("go on") }));
			Assert.Equal("Cal", onBet.Customer.FirstName);
			var onResponse = Ok(await PostProxy.GetBetResponsePostsAsync(response.Id, 0, 10)).Items.Single();
			Assert.Equal("nice one", onResponse.Content.Text);
			Assert.Equal("Cal", onResponse.Customer.FirstName);
			Assert.Equal(new[] { post.Id, onBet.Id }, Ok(await PostProxy.GetBetPostsAsync(bet.Id, 0, 10)).Items.Select(p => p.Id));
			Assert.Equal(2, Ok(await BetProxy.GetAsync(bet.Id)).Hits.Posts);
			var shown = Ok(await BetResponseProxy.GetAsync(new BetResponseListFilter { BetId = bet.Id }, 0, 10, "Created DESC")).Items.Single();
			Assert.Equal(1, shown.Hits.Posts);
			Assert.Equal(1, shown.EdgeData.PostsCount);
			Fails(await PostProxy.GetBetPostsAsync("unknown", 0, 10), 404);
		}

		[Fact]
		public async Task LikesAndVotes()
		{
			await User.SignUpAsync("Lea");
			var bet = await CreateBetAsync("Eat a lemon");
			var response = Ok(await BetResponseProxy.SetBetResponse(bet.Id, new BetResponse { Content = Text("sour") }));
			await User.SignUpAsync("Vic");

			Ok(await LikeProxy.LikeBetAsync(bet.Id));
			Ok(await LikeProxy.LikeBetAsync(bet.Id));
			Ok(await LikeProxy.LikeBetResponseAsync(response.Id));
			Assert.Single(Ok(await LikeProxy.GetBetLikesAsync(bet.Id, 0, 10, "Created DESC")).Items);
			Assert.Single(Ok(await LikeProxy.GetBetResponseLikesAsync(response.Id, 0, 10, "Created DESC")).Items);
			var liked = Ok(await BetProxy.GetAsync(bet.Id));
			Assert.True(liked.EdgeData.HasLiked);
			Assert.Equal(1, liked.Hits.Likes);
			Assert.True(liked.Responses.Single().EdgeData.HasLiked);
			Ok(await LikeProxy.UnlikeBetAsync(bet.Id));
			Ok(await LikeProxy.UnlikeBetResponseAsync(response.Id));
			Assert.False(Ok(await BetProxy.GetAsync(bet.Id)).EdgeData.HasLiked);
			Fails(await LikeProxy.UnlikeBetAsync(bet.Id), 404);

			// One vote per customer: the second changes the first.
			Ok(await VoteProxy.VoteBetUpAsync(bet.Id));
			Ok(await VoteProxy.VoteBetDownAsync(bet.Id));
			var voted = Ok(await BetProxy.GetAsync(bet.Id));
			Assert.Equal(0, voted.Hits.VotesUp);
			Assert.Equal(1, voted.Hits.VotesDown);
			Assert.True(voted.EdgeData.HasVotedDown);
			Assert.Empty(Ok(await VoteProxy.GetBetVotesUpAsync(bet.Id, 0, 10, "Created DESC")).Items);
			Assert.Single(Ok(await VoteProxy.GetBetVotesDownAsync(bet.Id, 0, 10, "Created DESC")).Items);
			Ok(await VoteProxy.VoteBetResponseUpAsync(response.Id));
			Assert.Single(Ok(await VoteProxy.GetBetResponseVotesUpAsync(response.Id, 0, 10, "Created DESC")).Items);
			Assert.Empty(Ok(await VoteProxy.GetBetResponseVotesDownAsync(response.Id, 0, 10, "Created DESC")).Items);
		}

		[Fact]
		public async Task FollowersAndFriends()
		{
			var cid = await User.SignUpAsync("Cid");
			var bob = await User.SignUpAsync("Bob");
			Ok(await FollowerProxy.FollowCustomerAsync(cid.Id));
			var ann = await User.SignUpAsync("Ann");

			Ok(await FollowerProxy.FollowCustomerAsync(bob.Id));
			Assert.Equal(bob.Id, Ok(await FollowerProxy.GetFolloweesAsync(0, 10)).Items.Single().Id);
			Assert.Equal(cid.Id, Ok(await FollowerProxy.GetSuggestedFolloweesAsync(0, 10)).Items.First().Id);
			Assert.Equal(ann.Id, Ok(await FollowerProxy.GetFollowersAsync(bob.Id, 0, 10)).Items.Single().Id);
			Assert.Equal(cid.Id, Ok(await FollowerProxy.GetFolloweesAsync(bob.Id, 0, 10, "Ci")).Items.Single().Id);
			Ok(await FollowerProxy.UnfollowCustomerAsync(bob.Id));
			bob.Use();
			Assert.Empty(Ok(await FollowerProxy.GetFollowersAsync(0, 10)).Items);

			// A request, then the other's request accepts it.
			ann.Use();
			Ok(await FriendsProxy.AddFriendAsync(bob.Id));
			Assert.Equal(bob.Id, Ok(await FriendsProxy.GetSentAsync(0, 10)).Items.Single().Id);
			bob.Use();
			Assert.Equal(ann.Id, Ok(await FriendsProxy.GetReceivedAsync(0, 10)).Items.Single().Id);
			Assert.Empty(Ok(await FriendsProxy.GetAcceptedAsync(0, 10)).Items);
			Ok(await FriendsProxy.AddFriendAsync(ann.Id));
			Assert.Equal(ann.Id, Ok(await FriendsProxy.GetAcceptedAsync(0, 10, null, "LastInteraction DESC")).Items.Single().Id);
			Assert.Equal(bob.Id, Ok(await FriendsProxy.GetAcceptedAsync(ann.Id, 0, 10)).Items.Single().Id);
			Ok(await FriendsProxy.RemoveFriendAsync(ann.Id));
			Assert.Empty(Ok(await FriendsProxy.GetAsync(0, 10)).Items);

			var bet = await CreateBetAsync("Follow me");
			ann.Use();
			Ok(await FollowerProxy.FollowBetAsync(bet.Id));
			Assert.True(Ok(await BetProxy.GetAsync(bet.Id)).EdgeData.HasFollowed);
			Ok(await FollowerProxy.UnfollowBetAsync(bet.Id));
			Assert.False(Ok(await BetProxy.GetAsync(bet.Id)).EdgeData.HasFollowed);
		}

		[Fact]
		public async Task Invitations()
		{
			var ann = await User.SignUpAsync("Ann");
			// The e-mail is confirmed with the code of the (re)sent confirmation mail.
			Ok(await EMailProxy.ResendConfirmationAsync());
			ProxySettings.AccessToken = Ok(await MembershipProxy.LogInWithCodeAsync(ann.Customer.EMail, backend.MailedCode(ann.Id)));
			Fails(await EMailProxy.ResendConfirmationAsync(), 400);

			var one = Ok(await InvitationProxy.SendAsync(new Invitation { Email = "friend@mail.test", SocialNetworkSource = SocialNetworkType.Facebook }));
			Assert.NotNull(one.Id);
			var two = Ok(await InvitationProxy.SendAsync(new List<Invitation> { new Invitation { PhoneNumber = "+4712345678" }, new Invitation { Email = "other@mail.test" } }));
			Assert.Equal("+4712345678", two[0].PhoneNumber);
			Assert.Equal(new[] { one.Id, two[0].Id, two[1].Id }, Ok(await InvitationProxy.GetAsync()).Select(i => i.Id));
		}

		[Fact]
		public async Task MessagesAndThreads()
		{
			var outsider = await User.SignUpAsync("Ozzy");
			var other = await User.SignUpAsync("Oli");
			var ann = await User.SignUpAsync("Ann");
			var thread = Ok(await MessageProxy.CreateAsync(new MessageThread { CustomerIds = new List<string> { ann.Id, other.Id } }));
			var message = Ok(await MessageProxy.CreateAsync(new Message { ThreadId = thread.Id, Content = Text("hello") }));
			Assert.Equal(ann.Id, message.Customer.Id);
			Assert.Equal(thread.Id, Ok(await MessageProxy.GetMessageThreadsAsync(0, 1, "Created DESC", new List<string> { "Messages" })).Items.Single().Id);
			Assert.Equal("hello", Ok(await MessageProxy.GetMessagesAsync(thread.Id, 0, 10, "Created DESC", null)).Items.Single().Content.Text);

			// Those taking part see the thread and write in it; nobody else does.
			other.Use();
			Assert.Equal(thread.Id, Ok(await MessageProxy.GetMessageThreadsAsync(0, 10, "Created DESC", null)).Items.Single().Id);
			Ok(await MessageProxy.CreateAsync(new Message { ThreadId = thread.Id, Content = Text("hi") }));
			Assert.Equal(new[] { "hi", "hello" }, Ok(await MessageProxy.GetMessagesAsync(thread.Id, 0, 10, "Created DESC", null)).Items.Select(m => m.Content.Text));

			outsider.Use();
			Assert.Empty(Ok(await MessageProxy.GetMessageThreadsAsync(0, 10, "Created DESC", null)).Items);
			Fails(await MessageProxy.GetMessagesAsync(thread.Id, 0, 10, "Created DESC", null), 404);
			Fails(await MessageProxy.CreateAsync(new Message { ThreadId = thread.Id, Content = Text("hi") }), 404);
		}

		[Fact]
		public async Task NewsFeedStories()
		{
			var tag = "sunrise" + Guid.NewGuid().ToString("N").Substring(0, 6);
			var stranger = await User.SignUpAsync("Stan");
			var friend = await User.SignUpAsync("Fay");
			var maker = await User.SignUpAsync("Mo");
			Ok(await FriendsProxy.AddFriendAsync(friend.Id));
			friend.Use();
			Ok(await FriendsProxy.AddFriendAsync(maker.Id));

			maker.Use();
			var forFriends = await CreateBetAsync("Watch the " + tag, BetPrivacy.Friends);
			var draft = await CreateBetAsync("Draft " + tag, BetPrivacy.All, BetStatus.Initialising);

			friend.Use();
			var filter = new NewsFeedStoryListFilter { CustomerId = friend.Id, Criteria = tag };
			var story = Ok(await NewsFeedStoryProxy.GetAsync(filter, 0, 10, "Created DESC")).Items.Single();
			Assert.Equal(forFriends.Id, story.BetId);
			Assert.Equal(maker.Id, story.Bet.Customer.Id);
			Assert.NotNull(story.Bet.EdgeData);
			var stories = Ok(await StoriesProxy.GetForCurrentCustomerAsync(new NewsFeedStoryListFilter(0, 10) { Criteria = tag }, null));
			Assert.Equal(forFriends.Id, stories.Items.Single().BetId);
			Assert.False(stories.NextPageExists);
			Assert.Equal(forFriends.Id, Ok(await BetsProxy.GetAsync(new List<string> { story.BetId }, null)).Single().Id);

			stranger.Use();
			Assert.Empty(Ok(await NewsFeedStoryProxy.GetAsync(filter, 0, 10, "Created DESC")).Items);

			// Sending the draft posts its story.
			maker.Use();
			draft.Status = BetStatus.BettingInProgress;
			Ok(await BetProxy.UpdateAsync(draft));
			stranger.Use();
			Assert.Equal(draft.Id, Ok(await NewsFeedStoryProxy.GetAsync(filter, 0, 10, "Created DESC")).Items.Single().BetId);
		}

		[Fact]
		public async Task HitsPushAndFetch()
		{
			await User.SignUpAsync("Hal");
			var bet = await CreateBetAsync("Count me");
			var response = Ok(await BetResponseProxy.SetBetResponse(bet.Id, new BetResponse { Content = Text("watch") }));

			Ok(await HitProxy.CreateAsync(new Dictionary<string, BetHits> { { bet.Id, new BetHits { Views = 5, PlayedToEnd = 2 } }, { "unknown", new BetHits { Views = 1 } } }));
			Ok(await HitProxy.CreateAsync(bet.Id, new BetHits { PlayedToEnd = 1, Shares = 1 }));
			Ok(await HitProxy.CreateAsync(new Dictionary<string, Hits> { { response.Id, new Hits { PlayedToEnd = 4, Impressions = 5 } } }));
			Ok(await HitProxy.CreateAsync(response.Id, new Hits { Replayed = 1 }));
			Ok(await HitProxy.CreateCampaignHitAsync("campaign-1", new BetHits { Impressions = 1 }));
			Ok(await HitProxy.CreateCampaignHitsAsync(new Dictionary<string, BetHits> { { "campaign-1", new BetHits { Impressions = 2 } } }));

			var betHits = Ok(await HitProxy.GetBetHitsAsync(new[] { bet.Id, "unknown" }));
			Assert.Equal(new[] { bet.Id }, betHits.Keys);
			Assert.Equal(3, betHits[bet.Id].Total);
			Assert.Equal(5, betHits[bet.Id].Views);
			Assert.Equal(1, Ok(await HitProxy.GetBetHitsAsync(bet.Id)).Shares);
			Assert.Equal(4, Ok(await HitProxy.GetBetResponseHitsAsync(new[] { response.Id }))[response.Id].Total);
			Assert.Equal(1, Ok(await HitProxy.GetBetResponseHitsAsync(response.Id)).Replayed);
			Assert.Equal(3, Ok(await BetProxy.GetAsync(bet.Id)).Hits.Total);
			Fails(await HitProxy.GetBetHitsAsync("unknown"), 404);
			lock (backend.Store) Assert.Equal(3, backend.Store.CampaignHits["campaign-1"].Impressions);
		}

		[Fact]
		public async Task UploadsAndPhotos()
		{
			await User.SignUpAsync("Uma");
			var uploadId = Guid.NewGuid().ToString();
			var jpeg = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };
			Ok(await UploadProxy.CreateAsync(uploadId, 0, jpeg));
			Ok(await UploadProxy.CreateAsync(uploadId, 1, new byte[] { 0xFF, 0xD9 }));
			lock (backend.Store) Assert.Equal(jpeg, backend.Store.Uploads[uploadId][0]);

			var photo = Ok(await PhotoProxy.CreateAsync(new Photo { UploadId = uploadId, Format = PhotoFormat.Jpeg, Width = 100, Height = 100 }));
			Assert.NotNull(photo.Id);
			Assert.Equal(uploadId, photo.UploadId);
			Fails(await PhotoProxy.CreateAsync(new Photo { UploadId = "unknown", Width = 1, Height = 1 }), 404);

			// The avatar refers to the photo.
			var me = Ok(await CustomerProxy.GetAsync());
			me.Avatar = new Content { ResourceId = photo.Id, Type = ContentType.Photo };
			Assert.Equal(100, Ok(await CustomerProxy.UpdateAsync(me)).Avatar.Width);
			me.Avatar = new Content { ResourceId = "unknown", Type = ContentType.Photo };
			Fails(await CustomerProxy.UpdateAsync(me), 404);
		}

		[Fact]
		public async Task SettingsInstallationDeviceAndPush()
		{
			var settings = Ok(await SettingsProxy.GetAsync());
			Assert.Equal(backend.BaseUri, settings.HitsServiceBaseUri);
			Assert.Equal("hits/api", settings.HitsServiceDirectory);
			Assert.Equal(2, settings.HitsFetchInterval);
			Assert.NotNull(Ok(await NodeProxy.GetAsync()).Id);
			var installation = new Installation { DeviceId = "device-2", OperatingSystem = DeviceOperatingSystem.Android };
			Assert.Equal(installation.Id, Ok(await InstallationProxy.CreateAsync(installation)).Id);

			var ann = await User.SignUpAsync("Ann");
			var token = "push-" + Guid.NewGuid().ToString("N");
			var device = Ok(await DeviceProxy.SetAsync(new DeviceAndroid { CustomerId = ann.Id, Token = token }));
			Assert.Equal(ann.Id, device.CustomerId);
			var bob = await User.SignUpAsync("Bob");
			var moved = Ok(await DeviceProxy.SetAsync(new DeviceAndroid { CustomerId = bob.Id, Token = token }));
			Assert.Equal(device.Id, moved.Id);
			Assert.Equal(bob.Id, moved.CustomerId);
			Assert.NotNull(Ok(await DeviceProxy.SetAsync(new DeviceiOS { Token = token })).Id);
			Fails(await DeviceProxy.SetAsync(new DeviceAndroid()), 400);
			Ok(await PushNotificationProxy.SetAndroidAsync(new PushNotification { DeviceToken = token }));
			Ok(await PushNotificationProxy.SetiOSAsync(new PushNotification { DeviceToken = token }));
			lock (backend.Store) Assert.Equal(2, backend.Store.PushNotifications.Count(p => p.DeviceToken == token && p.CustomerId == bob.Id));
		}

		[Fact]
		public async Task ReportsRemindersAndEdgeData()
		{
			var opponent = await User.SignUpAsync("Oda");
			var stranger = await User.SignUpAsync("Sid");
			var report = Ok(await ReportProxy.CreateAsync(new Report { ResponseId = "response-1", Description = "User generated report" }));
			Assert.Equal(stranger.Id, report.CustomerId);
			Assert.NotNull(report.Id);

			await User.SignUpAsync("Mae");
			var bet = await CreateBetAsync("Remind me", invited: opponent);
			var reminder = Ok(await ReminderProxy.RemindToAcceptAsync(bet.Id));
			Assert.Equal(ReminderType.Accept, reminder.Type);
			Assert.Equal(ReminderPitch.None, reminder.Pitch);
			stranger.Use();
			Fails(await ReminderProxy.RemindToCloseAsync(bet.Id, ReminderPitch.Nice), 403);

			opponent.Use();
			var edge = Ok(await BetEdgeDataProxy.GetAsync(new BetEdgeDataListFilter())).Single();
			Assert.Equal(BetNotificationStatus.Pending, edge.NotificationStatus);
			Assert.Equal(BetMemberStatus.Pending, edge.Team.MemberStatus);
			Ok(await BetEdgeDataProxy.AcknowledgeAsync(bet.Id));
			Assert.Equal(BetNotificationStatus.Seen, Ok(await BetEdgeDataProxy.GetAsync(new BetEdgeDataListFilter())).Single().NotificationStatus);
			Ok(await BetProxy.AcceptAsync(bet.Id));
			Fails(await ReminderProxy.RemindToAcceptAsync(bet.Id), 400);
			Assert.Equal(ReminderPitch.Firm, Ok(await ReminderProxy.RemindToPayAsync(bet.Id, ReminderPitch.Firm)).Pitch);
		}

		[Fact]
		public async Task Sports()
		{
			Assert.Equal(new[] { "football", "basketball" }, Ok(await SportProxy.GetLeaguesAsync(new LeagueListFilter { BetEnabled = true })).Select(l => l.Id));
			Assert.Equal("hockey", Ok(await SportProxy.GetLeaguesAsync(new LeagueListFilter { BetEnabled = false, FeedEnabled = true })).Single().Id);

			var now = DateTime.UtcNow;
			var next = Ok(await SportProxy.GetEventsAsync(new SportEventListFilter { LeagueId = "football", MinGameDate = now, Sort = SportEventListFilter.SortType.StartDate, Limit = 1 }));
			Assert.Equal("fb-4", next.Single().Id);
			Assert.Equal("fb-2", Ok(await SportProxy.GetEventsAsync(new SportEventListFilter { IsLiveEvent = true })).Single().Id);
			var withOdds = Ok(await SportProxy.GetEventsAsync(new SportEventListFilter { WithOdds = true, MinGameDate = now, MaximumEventStartDateTime = now.AddHours(48), Sort = SportEventListFilter.SortType.StartDate }));
			Assert.Equal(new[] { "fb-4", "fb-3" }, withOdds.Select(e => e.Id));
			Assert.Equal("Valley United vs Northside", Ok(await SportProxy.GetEventAsync("fb-3")).Title);
			Fails(await SportProxy.GetEventAsync("unknown"), 404);
			Assert.Equal(4, Ok(await SportProxy.GetFutureEventsAsync()));
			Assert.Equal(new[] { 1, 2, 3, 4 }, Ok(await BetSuggestionProxy.GetAsync()).Select(s => s.Order));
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
