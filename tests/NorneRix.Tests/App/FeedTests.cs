/*
 * Runs the app's news feed and social screens end to end on the phone of the statically imported
 * fixture, while other customers act through the proxies as calls to the backend. Each test first
 * sets up its own customers and challenges, tagged with a NewId so their rows can be told apart
 * from whatever else the phone and store hold. It then moves the phone with Do commands and checks
 * two things: the screen, read as text lines through Line, and the backend store, read under its
 * lock through Stored. AtFeed and AtChallenge bring the phone to a known page before a test acts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using NorneRix.App;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Proxies;
using NorneRix.Server;
using NorneRix.Tests.Backend;
using Xunit;
using static NorneRix.Tests.App.PhoneFixture;

namespace NorneRix.Tests.App
{
	/// <summary>
	/// The news feed and the social jobs on the phone: the feed and its paging, search, profiles and
	/// following, people, comments, likes, flags, shares, action sheets and hits. What other
	/// customers do, they do through the proxies, as their own phones would.
	/// </summary>
	[Collection("Android host")]
	public class FeedTests
	{
		/// <summary>
		/// All the tests here go through this fixture's phone and backend, so every title or name a
		/// test looks up carries a fresh NewId tag to keep rows from earlier tests out of its
		/// matches.
		/// </summary>
		readonly PhoneFixture phone = PhoneFixture.Started;

		/// <summary>
		/// The store also serves as the lock object in Stored.
		/// </summary>
		Store Store { get { return phone.Backend.Store; } }

		/// <summary>The news feed, loaded again.</summary>
		void AtFeed()
		{
			phone.AtNewsFeed();
			// Opening the feed from the menu loads it again, so challenges posted after the phone
			// reached the feed are fetched.
			phone.Do("tap menu", "tap Newsfeed");
		}

		/// <summary>Reads the list to its end: the rows that appear fetch the pages after them.</summary>
		void ToTheEnd()
		{
			// Counts the lines, lets the phone settle, and repeats while a settle changed the
			// count; with 20 rows and one more page of a single story, the count goes 20, 21, 21
			// and the loop stops.
			int rows;
			do
			{
				rows = phone.Phone.Screen().Count;
				phone.Phone.Settle();
			}
			while (phone.Phone.Screen().Count != rows);
		}

		string Line(string text)
		{
			// Returns null when no line contains the text, which the tests use to assert that a
			// row is absent.
			return phone.Phone.Screen().FirstOrDefault(l => l.Contains(text));
		}

		/// <summary>The challenge's page, which lists its responses, opened by the view button of its row on the feed.</summary>
		void AtChallenge(string title)
		{
			phone.Do("tap view_button in " + title);
			Assert.IsType<ManageBetPage>(phone.Phone.CurrentPage);
			Assert.Equal(title, phone.Phone.CurrentPage.Title);
		}

		T Stored<T>(Func<Store, T> read)
		{
			// The query runs while holding the store's lock, the same lock MediaTests takes for
			// its reads, so it never sees the store part way through a change made under that
			// lock.
			lock (Store)
			{
				return read(Store);
			}
		}

		[Fact]
		public void FeedShowsTheChallengesOfOthers()
		{
			var olga = NewCustomer("Olga", "Other");
			var title = "Juggle three pears " + NewId();
			Post(olga, title);

			AtFeed();

			// The row is matched by the tagged title alone; the poster's full name must then
			// appear on the same line.
			var row = Line(title);
			Assert.StartsWith("Row: ", row);
			Assert.Contains("Olga Other", row);
		}

		[Fact]
		public void PullToRefreshShowsAChallengePostedSince()
		{
			AtFeed();
			var title = "Spin a plate " + NewId();
			Post(NewCustomer("Olga", "Since"), title);
			// The feed was loaded before the post, so the new challenge cannot be on screen yet.
			Assert.Null(Line(title));
			// The rows just read fetch the page after them; a pull while it loads is dropped.
			phone.Phone.Settle();

			phone.Do("swipe down");

			// The refresh loads asynchronously, so the test polls until the row shows instead of
			// checking once.
			phone.Until(() => Line(title) != null);
		}

		[Fact]
		public void FeedPagesAsTheRowsAppear()
		{
			var olga = NewCustomer("Olga", "Pager");
			var tag = NewId();
			// 21 stories, Page 0 to Page 20; newest first, the first page holds Page 20 down to
			// Page 1, leaving Page 0 for the second page.
			for (int i = 0; i <= 20; i++)
			{
				Post(olga, "Page " + i + " " + tag);
			}

			AtFeed();
			// A page is 20 stories, the newest first: the oldest one comes with the next page,
			// fetched as the last rows appear.
			Assert.Null(Line("Page 0 " + tag));
			Assert.NotNull(Line("Page 1 " + tag));
			// Settling lets the appearance of the last rows fetch the second page.
			phone.Phone.Settle();

			Assert.NotNull(Line("Page 0 " + tag));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void SearchFeed(bool matches)
		{
			var olga = NewCustomer("Olga", "Searcher");
			var tag = NewId();
			var title = "Balance a spoon " + tag;
			Post(olga, title);
			phone.AtNewsFeed();
			// The tag keeps other tests' challenges out: "spoon" plus the tag matches only this
			// title, and "fork" plus the tag matches nothing.
			phone.Do("tap channeldetailview_search_icon", "type Search Criteria = " + (matches ? "spoon " + tag : "fork " + tag), "enter Search Criteria");

			var screen = phone.Phone.Screen();
			if (matches)
			{
				Assert.Contains(screen, l => l.StartsWith("Row: ") && l.Contains(title));
			}
			else
			{
				// With no match a dialog says so, and after it the entry line shows the label with
				// no text after it.
				Assert.Contains("Label: No Challenges were found", screen);
				Assert.Contains("Entry: (Search Criteria) ", screen);
				phone.Do("tap Accept");
			}
			// Both cases leave the search panel open, so it is closed here.
			phone.Do("tap newsfeedcommentspanel_white_close_button");
		}

		[Fact]
		public void FollowFromProfile()
		{
			var olga = NewCustomer("Olga", "Followed");
			var title = "Stack ten cups " + NewId();
			Post(olga, title);
			AtFeed();

			// Tapping the poster's name in the row opens her profile, where the Follow button is.
			phone.Do("tap Olga Followed in " + title, "tap Follow");

			Assert.True(Stored(s => s.Follows.Any(f => f.From == AppMain.Customer.Id && f.To == olga.Id)));
			var screen = phone.Phone.Screen();
			Assert.Contains("Button: [Unfollow]", screen);
			// Olga is new, so the app's customer is her only follower.
			Assert.Contains("Label: 1 Followers", screen);

			phone.Do("tap Unfollow");

			Assert.False(Stored(s => s.Follows.Any(f => f.From == AppMain.Customer.Id && f.To == olga.Id)));
			Assert.Contains("Button: [Follow]", phone.Phone.Screen());
		}

		[Fact]
		public void ProfileTabs()
		{
			var olga = NewCustomer("Olga", "Tabs");
			var quinn = NewCustomer("Quinn", "Maker");
			var tag = NewId();
			var hers = Post(olga, "Hop on one leg " + tag);
			var his = Post(quinn, "Whistle a tune " + tag);
			// Olga responds to Quinn's challenge, so her Challenges tab lists only her own
			// challenge, and her Responses tab lists only his.
			Respond(olga, his, "My whistle " + tag);
			AtFeed();

			phone.Do("tap Olga Tabs in Hop on one leg " + tag);
			Assert.NotNull(Line("Hop on one leg " + tag));
			Assert.Null(Line("Whistle a tune " + tag));

			phone.Do("tap Responses");
			Assert.NotNull(Line("Whistle a tune " + tag));
			Assert.Null(Line("Hop on one leg " + tag));

			// An empty tab says so.
			AtFeed();
			phone.Do("tap Quinn Maker in Whistle a tune " + tag, "tap Responses");
			// Quinn has responded to nothing, so his Responses tab holds only the empty-list row.
			Assert.StartsWith("Row: This user has not created any Responses yet.", Line("Responses yet"));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void FindPeopleAndFollow(bool found)
		{
			var tag = NewId();
			var rita = NewCustomer("Rita", "Found" + tag);
			phone.AtNewsFeed();
			// Only "Found" plus the tag matches Rita's last name; "Lost" plus the tag matches no
			// one.
			phone.Do("tap menu", "tap People", "type Search People = " + (found ? "Found" + tag : "Lost" + tag), "enter Search People");

			if (!found)
			{
				Assert.Contains("Label: No People were found", phone.Phone.Screen());
				phone.Do("tap Accept");
				Assert.Contains("Entry: (Search People) ", phone.Phone.Screen());
				return;
			}
			Assert.NotNull(Line("Row: Rita Found" + tag));
			// The add icon on the row follows the person directly from the results.
			phone.Do("tap signinsignup_pic_add_button in Rita Found" + tag);

			Assert.True(Stored(s => s.Follows.Any(f => f.From == AppMain.Customer.Id && f.To == rita.Id)));

			// Found again, the followed row has no add icon, and a touch on its button unfollows.
			phone.Do("enter Search People");
			Assert.Equal("Row: Rita Found" + tag + " | [image]", Line("Row: Rita Found" + tag));
			phone.Do("tap image in Rita Found" + tag);
			Assert.False(Stored(s => s.Follows.Any(f => f.From == AppMain.Customer.Id && f.To == rita.Id)));
		}

		[Theory]
		[InlineData("Followers")]
		[InlineData("Following")]
		public void FollowLists(string list)
		{
			var tag = NewId();
			var olga = NewCustomer("Olga", "Social");
			var sam = NewCustomer("Sam", "Follower" + tag);
			var rita = NewCustomer("Rita", "Followee" + tag);
			// Sam follows Olga and Olga follows Rita, so each of Olga's lists has exactly one row.
			As(sam, () => FollowerProxy.FollowCustomerAsync(olga.Id));
			As(olga, () => FollowerProxy.FollowCustomerAsync(rita.Id));
			var title = "Clap twice " + tag;
			Post(olga, title);
			AtFeed();
			phone.Do("tap Olga Social in " + title);

			phone.Do("tap " + list);

			var screen = phone.Phone.Screen();
			Assert.Contains("Page: " + list, screen);
			var rows = screen.Where(l => l.StartsWith("Row: ")).ToList();
			// The name is the row text after "Row: " (five characters) and before the first '|';
			// "Row: Sam Follower7 | [image]" gives "Sam Follower7".
			Assert.Equal(list == "Followers" ? "Sam Follower" + tag : "Rita Followee" + tag, Assert.Single(rows).Substring(5).Split('|')[0].Trim());
			phone.Do("tap newsfeedcommentspanel_white_close_button");
		}

		[Theory]
		[InlineData("Well juggled")]
		[InlineData("   ")]
		public void CommentOnChallenge(string comment)
		{
			var olga = NewCustomer("Olga", "Commented");
			var sam = NewCustomer("Sam", "Commenter");
			var title = "Spin a plate " + NewId();
			var bet = Post(olga, title);
			// Sam's comment is in place before the phone opens the comments, so the list is not
			// empty.
			As(sam, () => PostProxy.CreateAsync(new BetPost { BetId = bet.Id, Content = new Content { Type = ContentType.Text, Text = "First!" } }));
			AtFeed();

			phone.Do("tap comments_button in " + title);
			Assert.NotNull(Line("Row: Sam Commenter"));
			Assert.Contains("First!", Line("Row: Sam Commenter"));
			phone.Do("type Add commment = " + comment, "enter Add commment");

			// Only the app customer's own posts on this bet are read, so Sam's earlier comment is
			// not counted.
			var mine = Stored(s => s.Posts.Where(p => p.BetId == bet.Id && p.CustomerId == AppMain.Customer.Id).Select(p => p.Content.Text).ToList());
			// A blank comment stores nothing and the comments page stays open; a real one returns
			// to the feed.
			if (string.IsNullOrWhiteSpace(comment))
			{
				Assert.Empty(mine);
				Assert.IsType<CommentsPage>(phone.Phone.CurrentPage);
				phone.Do("tap newsfeedcommentspanel_white_close_button");
				return;
			}
			Assert.Equal(new[] { comment }, mine);
			Assert.IsType<NewsFeedPage>(phone.Phone.CurrentPage);
			// The count of 2 is Sam's comment plus the one just sent.
			Assert.Contains("[comments_button] | 2 |", Line(title));
		}

		[Fact]
		public void CommentOnResponse()
		{
			var olga = NewCustomer("Olga", "Challenger");
			var quinn = NewCustomer("Quinn", "Responder");
			var sam = NewCustomer("Sam", "Critic");
			var bet = Post(olga, "Walk backwards " + NewId());
			var response = Respond(quinn, bet, "Backwards walk");
			// A comment on a response is a BetResponsePost keyed by the response's id rather than
			// the bet's.
			As(sam, () => PostProxy.CreateAsync(new BetResponsePost { BetResponseId = response.Id, Content = new Content { Type = ContentType.Text, Text = "Wobbly" } }));
			AtFeed();
			AtChallenge(bet.Title.Text);

			phone.Do("tap comments_button in Backwards walk");
			Assert.Contains("Wobbly", Line("Row: Sam Critic"));
			phone.Do("type Add comment = Steady enough", "enter Add comment");

			Assert.Equal(new[] { "Steady enough" }, Stored(s => s.Posts.Where(p => p.BetResponseId == response.Id && p.CustomerId == AppMain.Customer.Id).Select(p => p.Content.Text).ToList()));
			Assert.IsType<ManageBetPage>(phone.Phone.CurrentPage);
			// Two comments: Sam's and the one just sent; the phone returns to the challenge's
			// page, not to the feed.
			Assert.Contains("[comments_button] | 2 |", Line("Backwards walk"));
		}

		/// <summary>
		/// A like shows at once; when the server refuses the change (the like was taken back on
		/// another phone meanwhile), the like comes back.
		/// </summary>
		[Theory]
		[InlineData("challenge")]
		[InlineData("response")]
		public void Like(string what)
		{
			var olga = NewCustomer("Olga", "Liked");
			var quinn = NewCustomer("Quinn", "Liked");
			var title = "Touch your nose " + NewId();
			var bet = Post(olga, title);
			var response = Respond(quinn, bet, "Nose touched");
			AtFeed();
			if (what == "response")
				AtChallenge(title);
			var target = what == "response" ? response.Id : bet.Id;
			var row = what == "response" ? "Nose touched" : title;

			phone.Do("tap likes_button in " + row);
			// The like is both stored and counted on the row.
			Assert.True(Stored(s => s.Likes.Any(l => l.TargetId == target && l.CustomerId == AppMain.Customer.Id)));
			Assert.Contains("[likes_button] | 1 |", Line(row));

			// The like is taken off the server without the phone knowing, so the phone's next tap
			// asks to remove a like the server no longer has.
			As(null, () => what == "response" ? LikeProxy.UnlikeBetResponseAsync(target) : LikeProxy.UnlikeBetAsync(target));
			phone.Do("tap likes_button in " + row);

			Assert.False(Stored(s => s.Likes.Any(l => l.TargetId == target)));
			// The server keeps no like, and the row still shows 1 because the refused unlike puts
			// the like back on screen.
			Assert.Contains("[likes_button] | 1 |", Line(row));
		}

		[Theory]
		[InlineData("challenge")]
		[InlineData("response")]
		public void FlagAsInappropriate(string what)
		{
			var olga = NewCustomer("Olga", "Flagged");
			var quinn = NewCustomer("Quinn", "Flagged");
			var title = "Shout loudly " + NewId();
			var bet = Post(olga, title);
			var response = Respond(quinn, bet, "Loud shout");
			AtFeed();
			if (what == "challenge")
				phone.Do("tap details_button in " + title);
			else
			{
				AtChallenge(title);
				phone.Do("tap details_button in Loud shout");
			}

			phone.Do("tap Flag As Inappropriate");

			Assert.Contains("Label: The content was flagged successfully", phone.Phone.Screen());
			phone.Do("tap OK");
			// A report on a challenge carries the bet's id only inside its Description; a report
			// on a response carries the response's id in ResponseId.
			var reports = Stored(s => s.Reports.Where(r => r.CustomerId == AppMain.Customer.Id).ToList());
			if (what == "challenge")
				Assert.Contains(reports, r => r.Description.Contains(bet.Id));
			else
				Assert.Contains(reports, r => r.ResponseId == response.Id);
		}

		[Theory]
		[InlineData("challenge")]
		[InlineData("response")]
		public void Share(string what)
		{
			var olga = NewCustomer("Olga", "Shared");
			var quinn = NewCustomer("Quinn", "Shared");
			var title = "Wink slowly " + NewId();
			var bet = Post(olga, title);
			Respond(quinn, bet, "Slow wink");
			AtFeed();
			if (what == "challenge")
			{
				phone.Do("tap details_button in " + title, "tap Share Challenge");
			}
			else
			{
				AtChallenge(title);
				phone.Do("tap details_button in Slow wink", "tap Share Response");
			}

			// The share leaves the app: the first screen line shows a chooser intent wrapping a
			// SEND intent.
			Assert.Matches("^Outside the app: android.intent.action.CHOOSER .*-> android.intent.action.SEND ", phone.Phone.Screen()[0]);
			// The shared text is the challenge title or the response's text, followed by the link.
			Assert.EndsWith("text: \"" + (what == "challenge" ? title : "Slow wink") + " http://www.app.example\"", phone.Phone.Screen()[0]);
			phone.Do("back");
			Assert.IsType(what == "challenge" ? typeof(NewsFeedPage) : typeof(ManageBetPage), phone.Phone.CurrentPage);
		}

		/// <summary>The challenge's sheet offers its responses only on the news feed.</summary>
		[Theory]
		[InlineData("Newsfeed")]
		[InlineData("Profile")]
		public void ChallengeActionSheet(string where)
		{
			var olga = NewCustomer("Olga", "Sheets");
			var title = "Hum a song " + NewId();
			Post(olga, title);
			AtFeed();
			if (where == "Profile")
				phone.Do("tap Olga Sheets in " + title);

			phone.Do("tap details_button in " + title);

			// The sheet's buttons are the lines after the "Action sheet" marker, in order.
			var buttons = phone.Phone.Screen().SkipWhile(l => l != "Action sheet").Skip(1).ToList();
			Assert.Equal(where == "Newsfeed"
				? new[] { "Button: [View Responses]", "Button: [Flag As Inappropriate]", "Button: [Share Challenge]", "Button: [Cancel]" }
				: new[] { "Button: [Flag As Inappropriate]", "Button: [Share Challenge]", "Button: [Cancel]" }, buttons);
			if (where == "Profile")
			{
				// On the profile the sheet is dismissed here, since it has no View Responses
				// button to follow.
				phone.Do("tap Cancel");
				return;
			}
			phone.Do("tap View Responses");
			Assert.IsType<ManageBetPage>(phone.Phone.CurrentPage);
			Assert.Equal(title, phone.Phone.CurrentPage.Title);
		}

		/// <summary>
		/// The rows that appear count impressions, pushed when the app goes to sleep; the hits of
		/// the challenges just used are fetched again while the feed shows.
		/// </summary>
		[Fact]
		public void Hits()
		{
			var olga = NewCustomer("Olga", "Hit");
			var title = "Count to five " + NewId();
			var bet = Post(olga, title);
			AtFeed();
			Assert.NotNull(Line(title));

			phone.Do("back");
			Assert.True(ActivityHost.IsAway);
			// Going back sends the app to sleep, which pushes the impressions counted while the
			// row was on screen.
			Assert.True(Stored(s => s.BetHits.TryGetValue(bet.Id, out var hits) && hits.Impressions >= 1));
			phone.Do("tap NorneRix");
			// Reading to the end after reopening lets every page load finish before the hits
			// change on the server.
			ToTheEnd();

			// Watched to the end three times on other phones.
			As(null, () => HitProxy.CreateAsync(bet.Id, new BetHits { PlayedToEnd = 3 }));
			// Liking uses the challenge, and the row's hits are fetched again until the last field
			// shows 3.
			phone.Do("tap likes_button in " + title);
			phone.Until(() => Line(title).EndsWith("| 3"));
		}
	}
}
