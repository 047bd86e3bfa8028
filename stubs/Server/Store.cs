// Stands in for the app's REST backend: all of its data, kept in memory, and the rules shared by
// the endpoints (who sees a bet, what a bet, response or post looks like to the caller).
// Read-only data (leagues, sport events, bet suggestions) is loaded from data.json at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorneRix.Communication;
using NorneRix.DataObjects;

namespace NorneRix.Server
{
	#region Records
	/// <summary>A customer and what only the server knows of them.</summary>
	public class Account
	{
		public Customer Customer;
		public string Password;
		public bool EMailConfirmed;
		public int SessionCount;
		public SocialNetworkFacebook Facebook;
		public SocialNetworkTwitter Twitter;
		public string Id { get { return Customer.Id; } }
	}

	public class Session
	{
		public string CustomerId;
		/// <summary>Opened with a mailed code: the password may then be set without the current one.</summary>
		public bool ByCode;
	}

	/// <summary>A friendship (accepted or pending From → To) or a follow (From follows To).</summary>
	public class Link
	{
		public string From, To;
		public bool Accepted;
		public DateTime Created;
		public bool Joins(string a, string b) { return (From == a && To == b) || (From == b && To == a); }
	}

	public class Like : BetLike
	{
		public string CustomerId { get; set; }
		public string TargetId { get; set; }
	}

	public class Vote : BetVoteUp
	{
		public string CustomerId { get; set; }
		public string TargetId { get; set; }
		public bool Up { get; set; }
	}

	public class SentInvitation : Invitation
	{
		public string CustomerId { get; set; }
	}

	public class SentReminder : Reminder
	{
		public string BetId { get; set; }
		public string CustomerId { get; set; }
	}

	public class Thread : MessageThread
	{
		public string CustomerId { get; set; }
	}

	public class LeagueData : League
	{
		public bool BetEnabled { get; set; }
		public bool ScoresEnabled { get; set; }
		public bool FeedEnabled { get; set; }
	}

	public class SportEventData : SportEvent
	{
		public string LeagueId { get; set; }
		/// <summary>In data.json: hours from the server's start to the event's start.</summary>
		public double StartsInHours { get; set; }
		public double DurationHours { get; set; }
		public DateTime StartDate { get; set; }
		public bool HasOdds { get; set; }
		public bool IsLive(DateTime now) { return StartDate <= now && now < StartDate.AddHours(DurationHours); }
	}

	public class DataFile
	{
		public int HitsPushInterval { get; set; }
		public int HitsFetchInterval { get; set; }
		public List<LeagueData> Leagues { get; set; }
		public List<SportEventData> SportEvents { get; set; }
		public List<BetSuggestion> BetSuggestions { get; set; }
	}
	#endregion

	public class Store
	{
		public readonly string Directory, HitsDirectory;
		public readonly DateTime Started = DateTime.UtcNow;
		public readonly string NodeId = NewId();
		public readonly DataFile Data;

		/// <summary>The requests received, oldest first, each as its verb and endpoint: "GET settings".</summary>
		public readonly List<string> Received = new List<string>();
		public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
		public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
		/// <summary>Codes "mailed" to customers (e-mail confirmation, password reset): code → customer id.</summary>
		public readonly Dictionary<string, string> MailedCodes = new Dictionary<string, string>();
		public readonly Dictionary<string, Installation> Installations = new Dictionary<string, Installation>();
		public readonly Dictionary<string, Device> Devices = new Dictionary<string, Device>();
		public readonly List<PushNotification> PushNotifications = new List<PushNotification>();
		/// <summary>GCM messages (their extras) waiting for the phone that holds the registration id (an Android device's token).</summary>
		public readonly Dictionary<string, List<Dictionary<string, string>>> Pushes = new Dictionary<string, List<Dictionary<string, string>>>();
		/// <summary>(customer, bet): the bets that the customer was told of, as one they are named in.</summary>
		public readonly HashSet<(string, string)> Told = new HashSet<(string, string)>();
		/// <summary>Upload id → chunk index → bytes.</summary>
		public readonly Dictionary<string, SortedDictionary<int, byte[]>> Uploads = new Dictionary<string, SortedDictionary<int, byte[]>>();
		public readonly Dictionary<string, Photo> Photos = new Dictionary<string, Photo>();
		public readonly List<Report> Reports = new List<Report>();
		public readonly List<Link> Friendships = new List<Link>();
		public readonly List<Link> Follows = new List<Link>();
		public readonly List<SentInvitation> Invitations = new List<SentInvitation>();

		public readonly Dictionary<string, Bet> Bets = new Dictionary<string, Bet>();
		public readonly Dictionary<string, BetResponse> Responses = new Dictionary<string, BetResponse>();
		public readonly List<BetResponsePost> Posts = new List<BetResponsePost>();
		public readonly List<Like> Likes = new List<Like>();
		public readonly List<Vote> Votes = new List<Vote>();
		/// <summary>Bet follows and seen notifications: (customer id, bet id).</summary>
		public readonly HashSet<(string, string)> BetFollows = new HashSet<(string, string)>();
		public readonly HashSet<(string, string)> Seen = new HashSet<(string, string)>();
		/// <summary>(customer, bet): public bets the customer declined, off their pending list.</summary>
		public readonly HashSet<(string, string)> Declined = new HashSet<(string, string)>();
		public readonly List<SentReminder> Reminders = new List<SentReminder>();
		public readonly Dictionary<string, Thread> Threads = new Dictionary<string, Thread>();
		public readonly List<Message> Messages = new List<Message>();
		public readonly List<NewsFeedStory> Stories = new List<NewsFeedStory>();

		/// <summary>Counters pushed to the hits service.</summary>
		public readonly Dictionary<string, BetHits> BetHits = new Dictionary<string, BetHits>();
		public readonly Dictionary<string, Hits> ResponseHits = new Dictionary<string, Hits>();
		public readonly Dictionary<string, BetHits> CampaignHits = new Dictionary<string, BetHits>();

		public Store(string directory, string hitsDirectory, string dataFile)
		{
			Directory = directory.Trim('/');
			HitsDirectory = hitsDirectory.Trim('/');
			Data = JsonHelper.ToItem<DataFile>(File.ReadAllText(dataFile));
			foreach (var e in Data.SportEvents)
			{
				e.StartDate = Started.AddHours(e.StartsInHours);
			}
		}

		public static string NewId() { return Guid.NewGuid().ToString("N"); }

		static T Clone<T>(T item) { return JsonHelper.ToItem<T>(JsonHelper.ToJson(item)); }

		#region Customers
		public Session SessionOf(string token)
		{
			return token != null && Sessions.TryGetValue(token, out var s) && Accounts.ContainsKey(s.CustomerId) ? s : null;
		}

		public string OpenSession(Account account, bool byCode = false)
		{
			var token = NewId() + NewId();
			Sessions[token] = new Session { CustomerId = account.Id, ByCode = byCode };
			account.SessionCount++;
			return token;
		}

		public Account AccountOf(string customerId)
		{
			if (customerId == null || !Accounts.TryGetValue(customerId, out var account)) throw ApiError.NotFound("Customer");
			return account;
		}

		public Account FindByName(string usernameOrEmail)
		{
			return Accounts.Values.FirstOrDefault(a =>
				string.Equals(a.Customer.EMail, usernameOrEmail, StringComparison.OrdinalIgnoreCase) ||
				string.Equals(a.Customer.UserName, usernameOrEmail, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>Stands in for the mail: the code is kept where the customer (or a test) reads it.</summary>
		public void MailCode(Account account)
		{
			foreach (var old in MailedCodes.Where(c => c.Value == account.Id).Select(c => c.Key).ToList())
			{
				MailedCodes.Remove(old);
			}
			string code;
			do
			{
				code = Random.Shared.Next(100000, 1000000).ToString();
			}
			while (MailedCodes.ContainsKey(code));
			MailedCodes[code] = account.Id;
			Console.WriteLine("mail to {0}: your code is {1}", account.Customer.EMail, code);
		}

		/// <summary>The full customer as its owner sees it: never the password.</summary>
		public Customer Full(Account account)
		{
			var c = Clone(account.Customer);
			c.PasswordHash = null;
			c.HasPassword = !string.IsNullOrEmpty(account.Password);
			c.HasMobilePhone = !string.IsNullOrWhiteSpace(c.MobilePhone);
			// New until the customer comes back for a second session.
			c.IsNew = account.SessionCount <= 1;
			return c;
		}

		public CustomerLight Light(string customerId)
		{
			if (customerId == null || !Accounts.TryGetValue(customerId, out var account)) return null;
			return Full(account).ToLightObject();
		}

		public IEnumerable<CustomerLight> Lights(IEnumerable<string> ids)
		{
			return ids.Select(Light).Where(c => c != null);
		}

		/// <summary>
		/// Plays the push sender: a GCM message to each Android device that the customer registered,
		/// with the key the app's receiver reads (the bet or thread it opens), the sender (C) and the
		/// notification's title and text.
		/// </summary>
		public void Push(string customerId, string key, string id, string fromId, string title, string text)
		{
			foreach (var device in Devices.Values.OfType<DeviceAndroid>().Where(d => d.CustomerId == customerId))
			{
				var message = new Dictionary<string, string>
				{
					{ key, id },
					{ PushNotificationKeys.CustomerId, fromId },
					{ "notification", JsonHelper.ToJson(new Dictionary<string, string> { { "title", title }, { "body", text } }) },
				};
				// GCM holds them apart from the backend's data (under their own lock).
				lock (Pushes)
				{
					if (!Pushes.TryGetValue(device.Token, out var waiting))
					{
						Pushes[device.Token] = waiting = new List<Dictionary<string, string>>();
					}
					waiting.Add(message);
				}
			}
		}

		public bool AreFriends(string a, string b)
		{
			return Friendships.Any(f => f.Accepted && f.Joins(a, b));
		}
		#endregion

		#region Bets
		public Bet BetOf(string betId)
		{
			if (betId == null || !Bets.TryGetValue(betId, out var bet)) throw ApiError.NotFound("Bet");
			return bet;
		}

		public BetResponse ResponseOf(string responseId)
		{
			if (responseId == null || !Responses.TryGetValue(responseId, out var response)) throw ApiError.NotFound("Bet response");
			return response;
		}

		/// <summary>
		/// Who sees a bet in lists and the feed: its maker and members always; others only once it
		/// is posted (no longer Initialising), by its privacy: everyone, the maker's friends, nobody.
		/// A deleted bet is seen by nobody.
		/// </summary>
		public bool CanSee(Bet bet, string customerId)
		{
			if (bet.Status == BetStatus.Deleted) return false;
			if (bet.CustomerId == customerId || bet.GetMember(customerId) != null) return true;
			if (bet.Status == BetStatus.Initialising) return false;
			switch (bet.Privacy)
			{
				case BetPrivacy.All: return true;
				case BetPrivacy.Friends: return AreFriends(bet.CustomerId, customerId);
				default: return false;
			}
		}

		/// <summary>Ids and dates of new content.</summary>
		public static void Stamp(Content content, DateTime now)
		{
			if (content == null) return;
			content.Id = content.Id ?? NewId();
			if (content.Created == default(DateTime)) content.Created = now;
			content.LastUpdated = now;
		}

		/// <summary>An upload's bytes, its chunks joined in order; null when there is none.</summary>
		public byte[] Uploaded(string uploadId)
		{
			return Uploads.TryGetValue(uploadId, out var chunks) ? chunks.Values.SelectMany(chunk => chunk).ToArray() : null;
		}

		/// <summary>
		/// A video made from an upload gets the addresses it is served at (AccountEndpoints): its
		/// HLS playlist, the MP4 and a thumbnail.
		/// </summary>
		public void Serve(Content content, string baseUri)
		{
			if (content?.Type != ContentType.Video || content.ResourceId == null || !Uploads.ContainsKey(content.ResourceId)) return;
			var at = baseUri + Directory + "/upload/" + content.ResourceId + "/";
			content.HlsUrl = at + "index.m3u8";
			content.Url = content.Mp4Url = at + "video.mp4";
			content.ThumbnailUrl = at + "thumbnail.jpg";
		}

		/// <summary>
		/// Teams get ids and the bet id, members ids; a known customer is kept by id only (filled in
		/// when shown), one not yet signed up (invited from contacts) keeps what the app sent. The
		/// bet maker is always a confirmed member of the BetMaker team.
		/// </summary>
		public void StampTeams(Bet bet, string makerId, DateTime now)
		{
			bet.Teams = bet.Teams ?? new List<BetTeam>();
			foreach (var team in bet.Teams)
			{
				StampTeam(team, bet.Id, now);
			}
			var maker = bet.GetMember(makerId);
			if (maker == null)
			{
				var team = bet.GetTeamBySide(BetTeamSide.BetMaker);
				if (team == null)
				{
					bet.Teams.Insert(0, team = new BetTeam { Side = BetTeamSide.BetMaker });
					StampTeam(team, bet.Id, now);
				}
				team.Members.Add(maker = new BetMember { CustomerId = makerId });
				StampMember(maker, now);
			}
			maker.Status = BetMemberStatus.Confirmed;
		}

		public void StampTeam(BetTeam team, string betId, DateTime now)
		{
			team.Id = team.Id ?? NewId();
			team.BetId = betId;
			if (team.Created == default(DateTime)) team.Created = now;
			team.LastUpdated = now;
			team.Members = team.Members ?? new List<BetMember>();
			team.Prizes = team.Prizes ?? new List<Content>();
			foreach (var prize in team.Prizes) Stamp(prize, now);
			foreach (var member in team.Members) StampMember(member, now);
		}

		void StampMember(BetMember member, DateTime now)
		{
			member.Id = member.Id ?? NewId();
			if (member.Created == default(DateTime)) member.Created = now;
			member.LastUpdated = now;
			if (member.CustomerId != null && Accounts.ContainsKey(member.CustomerId)) member.Customer = null;
		}

		/// <summary>A bet that is posted (no longer Initialising) gets its story on the news feed, once.</summary>
		public void TellStory(Bet bet, DateTime now)
		{
			if (bet.Status != BetStatus.Initialising && !Stories.Any(s => s.BetId == bet.Id))
			{
				Stories.Add(new NewsFeedStory { Id = NewId(), BetId = bet.Id, Created = now, LastUpdated = now });
			}
		}

		/// <summary>A posted bet tells each customer it names (but its maker and the one who changed it) of it, once.</summary>
		public void TellMembers(Bet bet, string byId)
		{
			if (bet.Status == BetStatus.Initialising) return;
			var maker = Light(bet.CustomerId)?.Name;
			foreach (var member in bet.Teams.SelectMany(t => t.Members).Where(m => m.CustomerId != null && m.CustomerId != bet.CustomerId && m.CustomerId != byId))
			{
				if (Told.Add((member.CustomerId, bet.Id)))
				{
					Push(member.CustomerId, PushNotificationKeys.BetId, bet.Id, bet.CustomerId, "New challenge", maker + " challenged you");
				}
			}
		}

		public BetHits HitsOfBet(string betId)
		{
			BetHits.TryGetValue(betId, out var pushed);
			var hits = Clone(pushed ?? new BetHits());
			hits.Total = hits.PlayedToEnd;
			hits.Likes = Likes.Count(l => l.TargetId == betId);
			hits.Posts = Posts.Count(p => p.BetId == betId);
			hits.Responses = Responses.Values.Count(r => r.BetId == betId);
			hits.VotesUp = Votes.Count(v => v.TargetId == betId && v.Up);
			hits.VotesDown = Votes.Count(v => v.TargetId == betId && !v.Up);
			return hits;
		}

		public Hits HitsOfResponse(string responseId)
		{
			ResponseHits.TryGetValue(responseId, out var pushed);
			var hits = Clone(pushed ?? new Hits());
			hits.Total = hits.PlayedToEnd;
			hits.Likes = Likes.Count(l => l.TargetId == responseId);
			hits.Posts = Posts.Count(p => p.BetResponseId == responseId);
			return hits;
		}

		/// <summary>What the bet is to the viewer: seen or not, liked, voted, followed, their team.</summary>
		public BetEdgeData EdgeOf(Bet bet, string viewerId)
		{
			var team = bet.GetTeam(viewerId);
			return new BetEdgeData
			{
				NotificationStatus = Seen.Contains((viewerId, bet.Id)) ? BetNotificationStatus.Seen : BetNotificationStatus.Pending,
				BetStatus = bet.Status,
				HasLiked = Likes.Any(l => l.TargetId == bet.Id && l.CustomerId == viewerId),
				HasVotedUp = Votes.Any(v => v.TargetId == bet.Id && v.CustomerId == viewerId && v.Up),
				HasVotedDown = Votes.Any(v => v.TargetId == bet.Id && v.CustomerId == viewerId && !v.Up),
				HasFollowed = BetFollows.Contains((viewerId, bet.Id)),
				ResponsesCount = Responses.Values.Count(r => r.BetId == bet.Id && r.CustomerId == viewerId),
				Team = team == null ? null : new BetEdgeDataTeam { Side = team.Side, MemberStatus = bet.GetMember(viewerId).Status },
			};
		}

		/// <summary>
		/// The bet as the viewer gets it: teams with their customers, responses, hits; the maker
		/// (include "BetMaker") and the viewer's edge data (include "EdgeData") when asked for.
		/// </summary>
		public Bet Show(Bet stored, string viewerId, bool edgeData, bool betMaker)
		{
			var bet = Clone(stored);
			foreach (var team in bet.Teams) ShowTeam(team);
			bet.Responses = Responses.Values.Where(r => r.BetId == bet.Id).OrderBy(r => r.Created)
				.Select(r => Show(r, viewerId, true, true)).ToList();
			bet.WinnerResponse = bet.Responses.FirstOrDefault(r => r.HasWon);
			bet.Hits = HitsOfBet(bet.Id);
			bet.Customer = betMaker ? Light(bet.CustomerId) : null;
			bet.EdgeData = edgeData ? EdgeOf(stored, viewerId) : null;
			return bet;
		}

		public Bet Show(Bet stored, Call call)
		{
			return Show(stored, call.Me.Id, call.Has("include", "EdgeData"), call.Has("include", "BetMaker"));
		}

		/// <summary>A customer in a list, with the caller's edge data (include "EdgeData") when asked for.</summary>
		public CustomerLight Show(CustomerLight customer, Call call)
		{
			var viewerId = call.Me.Id;
			customer.EdgeData = call.Has("include", "EdgeData") ? new CustomerEdgeData
			{
				FollowerStatus = Follows.Any(f => f.From == viewerId && f.To == customer.Id) ? FollowerStatus.Follow : FollowerStatus.None,
			} : null;
			return customer;
		}

		public BetTeam ShowTeam(BetTeam team)
		{
			foreach (var member in team.Members)
			{
				member.Customer = Light(member.CustomerId) ?? member.Customer;
			}
			return team;
		}

		public BetResponse Show(BetResponse stored, string viewerId, bool edgeData, bool customers)
		{
			var response = Clone(stored);
			response.Hits = HitsOfResponse(response.Id);
			response.Customer = customers ? Light(response.CustomerId) : null;
			response.EdgeData = edgeData ? new BetResponseEdgeData
			{
				HasLiked = Likes.Any(l => l.TargetId == response.Id && l.CustomerId == viewerId),
				PostsCount = Posts.Count(p => p.BetResponseId == response.Id && p.CustomerId == viewerId),
			} : null;
			return response;
		}

		public T ShowPost<T>(T post, bool customers) where T : BetPost
		{
			var shown = Clone(post);
			shown.Customer = customers ? Light(post.CustomerId) : null;
			return shown;
		}
		#endregion
	}
}
