using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NORDEMEX.SDK.Android.Controls;
using NORDEMEX.SDK.Android.Controls.VideoRecorder;
using NORDEMEX.SDK.Android.ExoPlayerHls;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using NorneRix.App;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Framework.Droid;
using NorneRix.Proxies;
using NorneRix.Tests.Backend;
using NorneRix.Tests.Sdk;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static NorneRix.Tests.App.PhoneFixture;
using FormsVideoRecorder = NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder.FormsVideoRecorder;

namespace NorneRix.Tests.App
{
	/// <summary>
	/// Creating and managing challenges: record and post one (public, or private with a follower
	/// invited), the Challenges tabs and a pending invitation, edit or delete one's own challenge,
	/// join another's and respond, pick the winning response or delete one's own response, watch a
	/// challenge's video.
	/// </summary>
	[Collection("Android host")]
	public class ChallengeTests : IDisposable
	{
		readonly PhoneFixture phone = PhoneFixture.Started;
		readonly List<string> recorded = new List<string>();

		/// <summary>The recorder's files (the clips and the video), which the app leaves in the temp folder.</summary>
		public void Dispose()
		{
			foreach (var name in recorded)
			{
				foreach (var file in Directory.GetFiles(Path.GetTempPath(), name + "*.mp4"))
				{
					File.Delete(file);
				}
			}
		}

		[Fact]
		public void RecordAndPostChallenge()
		{
			AtNewsFeed();
			phone.Do("tap newsfeed_plus_icon");
			var title = "Juggle " + NewId();
			Record(title);
			Assert.IsType<CreateChallengePage>(phone.Phone.CurrentPage);

			phone.Do("tap 1 week", "tap Post Challenge");
			Assert.Contains("Label: Your challenge is posted", phone.Phone.Screen());
			phone.Do("tap OK");

			Assert.IsType<ChallengesPage>(phone.Phone.CurrentPage);
			Assert.Contains(phone.Phone.Screen(), line => line.StartsWith("Row:") && line.Contains(title));
			var store = phone.Backend.Store;
			lock (store)
			{
				var bet = store.Bets.Values.Single(b => b.Title.Text == title);
				Assert.Equal(AppMain.Customer.Id, bet.CustomerId);
				Assert.Equal(BetPrivacy.All, bet.Privacy);
				Assert.InRange(bet.Expires.Value, DateTime.UtcNow.AddDays(6.9), DateTime.UtcNow.AddDays(7));
				Assert.Equal(BetMemberStatus.Confirmed, bet.GetTeamBySide(BetTeamSide.BetMaker).Members.Single().Status);
				// The video is the clip the recorder made, uploaded whole.
				var recorded = File.ReadAllBytes(Path.Combine(Path.GetTempPath(), bet.Title.ResourceId + ".mp4"));
				Assert.Equal(recorded, store.Uploads[bet.Title.ResourceId].Values.SelectMany(c => c).ToArray());
				Assert.Contains(store.Stories, s => s.BetId == bet.Id);
			}
		}

		/// <summary>A video picked from the gallery is converted and posted as the challenge's video.</summary>
		[Fact]
		public void ImportVideoFromGallery()
		{
			AtNewsFeed();
			var title = "Juggle " + NewId();
			phone.Do("tap newsfeed_plus_icon", "type Name your Challenge = " + title, "tap VideoThumbnailRenderer");
			Assert.Equal("Outside the app: android.intent.action.GET_CONTENT video/*", phone.Phone.Screen()[0]);
			var clip = Path.Combine(Path.GetTempPath(), "gallery-" + NewId() + ".mp4");
			TestMedia.MakeClip(clip);
			try
			{
				phone.Do("ok " + clip);
				Assert.IsType<CreateChallengePage>(phone.Phone.CurrentPage);

				phone.Do("tap 1 week", "tap Post Challenge");
				Assert.Contains("Label: Your challenge is posted", phone.Phone.Screen());
				phone.Do("tap OK");
				var store = phone.Backend.Store;
				lock (store)
				{
					var bet = store.Bets.Values.Single(b => b.Title.Text == title);
					Assert.NotEmpty(store.Uploads[bet.Title.ResourceId].Values.SelectMany(c => c));
				}
			}
			finally
			{
				File.Delete(clip);
			}
		}

		/// <summary>
		/// The follower is picked and invited on the invite page, also after an invitation's
		/// notification has opened its challenge over the page and Back has come back to it.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void PostPrivateChallengeToAPickedFollower(bool notified)
		{
			AtNewsFeed();
			var fan = NewCustomer("Fay" + NewId());
			Check.Ok(As(fan, () => FollowerProxy.FollowCustomerAsync(AppMain.Customer.Id)));
			phone.Do("tap newsfeed_plus_icon");
			var title = "Whistle " + NewId();
			Record(title);

			phone.Do("tap off", "tap Next");
			Assert.IsType<PostPrivateChallengePage>(phone.Phone.CurrentPage);
			if (notified)
			{
				Post(NewCustomer("Ann", "Notifier"), "Juggle " + NewId(), BetPrivacy.Private, AppMain.Customer.Id);
				phone.Until(() => phone.Phone.Screen().Contains("Notification: New challenge: Ann Notifier challenged you"));
				phone.Do("tap Ann Notifier challenged you", "back");
				Assert.IsType<PostPrivateChallengePage>(phone.Phone.CurrentPage);
			}
			phone.Do("tap " + fan.Customer.FirstName);
			Assert.Contains("Label: " + fan.Customer.Name, phone.Phone.Screen());
			phone.Do("tap Post Challenge & Send Invites");
			Assert.Contains("Label: Your challenge is posted", phone.Phone.Screen());
			phone.Do("tap OK");

			Assert.IsType<ChallengesPage>(phone.Phone.CurrentPage);
			lock (phone.Backend.Store)
			{
				var bet = phone.Backend.Store.Bets.Values.Single(b => b.Title.Text == title);
				Assert.Equal(BetPrivacy.Private, bet.Privacy);
				var invited = bet.GetTeamBySide(BetTeamSide.Opponent).Members.Single();
				Assert.Equal((fan.Id, BetMemberStatus.Pending), (invited.CustomerId, invited.Status));
			}
		}

		/// <summary>
		/// An invitation waits on the Pending tab: accepted, the challenge is joined (Joined tab);
		/// declined after confirming, the invitation is denied and leaves the tab.
		/// </summary>
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void AnswerAnInvitation(bool accept)
		{
			AtNewsFeed();
			var me = AppMain.Customer.Id;
			var title = Post(NewCustomer("Ann"), "Dance " + NewId(), BetPrivacy.Private, me).Title.Text;
			phone.Do("tap menu", "tap Challenges", "tap Pending");
			Assert.Contains(phone.Phone.Screen(), line => line.StartsWith("Row:") && line.Contains(title));

			if (accept)
			{
				phone.Do("tap invitecontacts_check_copy_2 in " + title);
				Assert.Contains(phone.Phone.Screen(), line => line.Contains("successfully joined the Challenge " + title));
				phone.Do("tap OK", "tap Joined");
			}
			else
			{
				phone.Do("tap newsfeedcommentspanel_comment_close_button in " + title, "tap Decline");
			}

			Assert.Equal(accept, phone.Phone.Screen().Any(line => line.Contains(title)));
			var bet = Stored(title);
			Assert.Equal(accept ? BetMemberStatus.Confirmed : BetMemberStatus.Denied, bet.GetMember(me).Status);
		}

		/// <summary>
		/// The maker's challenge, from My Challenges: Edit, then update it for a month, or delete it
		/// after confirming.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void EditOrDeleteOwnChallenge(bool delete)
		{
			AtNewsFeed();
			var title = Post(null, "Skate " + NewId()).Title.Text;
			phone.Do("tap menu", "tap Challenges", "tap " + title);
			Assert.IsType<ManageBetPage>(phone.Phone.CurrentPage);
			phone.Do("tap Edit");
			Assert.IsType<CreateChallengePage>(phone.Phone.CurrentPage);

			if (delete)
			{
				phone.Do("tap Delete", "tap Delete");
				Assert.Equal(BetStatus.Deleted, Stored(title).Status);
			}
			else
			{
				phone.Do("tap 1 month", "tap Update", "tap OK");
				Assert.InRange(Stored(title).Expires.Value, DateTime.UtcNow.AddDays(29.9), DateTime.UtcNow.AddDays(30));
			}
			Assert.IsType<ChallengesPage>(phone.Phone.CurrentPage);
			Assert.Equal(!delete, phone.Phone.Screen().Any(line => line.Contains(title)));
		}

		/// <summary>
		/// Once the maker's team is picked as the winner, the challenge is closed: My Challenges
		/// reads "Ended" for it, and its page tells the maker they won.
		/// </summary>
		[Fact]
		public void WonChallengeEnds()
		{
			AtNewsFeed();
			var title = Post(null, "Whistle " + NewId()).Title.Text;
			var makers = Stored(title).GetTeamBySide(BetTeamSide.BetMaker).Id;
			Check.Ok(As(null, () => BetTeamProxy.SetWinnerAsync(makers)));
			phone.Do("tap menu", "tap Challenges");

			Assert.Contains(phone.Phone.Screen(), line => line.StartsWith("Row:") && line.Contains(title) && line.Contains("Ended"));
			phone.Do("tap " + title);
			Assert.Equal("You won!", ((BetVM)phone.Phone.CurrentPage.BindingContext).ManageBetPageVM.StatusBarText);
		}

		[Fact]
		public void JoinAChallengeAndRespond()
		{
			AtNewsFeed();
			var me = AppMain.Customer.Id;
			var title = Post(NewCustomer("Ann"), "Moonwalk " + NewId()).Title.Text;
			phone.Do("tap menu", "tap Challenges", "tap Pending", "tap " + title);
			phone.Do("tap join_button in " + title);
			phone.Do("tap Post Response Now");
			Assert.IsType<PreCreateResponseChallengePage>(phone.Phone.CurrentPage);
			Record("My moonwalk");

			Assert.IsType<ManageBetPage>(phone.Phone.CurrentPage);
			var bet = Stored(title);
			Assert.Equal((BetTeamSide.Opponent, BetMemberStatus.Confirmed), (bet.GetTeam(me).Side, bet.GetMember(me).Status));
			lock (phone.Backend.Store)
			{
				var response = phone.Backend.Store.Responses.Values.Single(r => r.BetId == bet.Id);
				Assert.Equal((me, "My moonwalk"), (response.CustomerId, response.Content.Text));
				Assert.True(phone.Backend.Store.Uploads.ContainsKey(response.Content.ResourceId));
			}
		}

		/// <summary>
		/// "Join &amp; Post Later" joins at once: an invited customer accepts the invitation, anyone
		/// else joins the opponents' team and is told so ("View" opens the Challenges page).
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void JoinNowAndPostLater(bool invited)
		{
			AtNewsFeed();
			var me = AppMain.Customer.Id;
			var title = Post(NewCustomer("Ann"), "Limbo " + NewId(), BetPrivacy.All, invited ? me : null).Title.Text;
			phone.Do("tap menu", "tap Challenges", "tap Pending", "tap " + title);
			phone.Do("tap join_button in " + title);
			phone.Do("tap Join & Post Later");
			if (!invited)
			{
				Assert.Contains("Alert: Game On!", phone.Phone.Screen());
				phone.Do("tap View");
				Assert.IsType<ChallengesPage>(phone.Phone.CurrentPage);
			}
			Assert.Equal(BetMemberStatus.Confirmed, Stored(title).GetMember(me).Status);
			lock (phone.Backend.Store)
			{
				Assert.Equal(invited ? "POST bet/{id}/accept" : "PUT bet/{betId}/team", phone.Backend.Store.Received.Last(r => r.Contains("accept") || r.Contains("team")));
			}
		}

		/// <summary>
		/// On the challenge's page, the maker picks another's response as the winner; a responder
		/// deletes their own response after confirming.
		/// </summary>
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void PickTheWinnerOrDeleteOwnResponse(bool maker)
		{
			AtNewsFeed();
			var ann = NewCustomer("Ann");
			var bet = Post(maker ? null : ann, "Yodel " + NewId());
			var title = bet.Title.Text;
			var response = Respond(maker ? ann : null, bet, "Response " + NewId());
			phone.Do("tap menu", "tap Challenges");
			if (!maker)
			{
				phone.Do("tap Joined");
			}
			phone.Do("tap " + title);
			phone.Do("tap join_button in " + response.Content.Text);
			phone.Do(maker ? "tap Yes" : "tap DELETE");

			Assert.IsType<NewsFeedPage>(phone.Phone.CurrentPage);
			lock (phone.Backend.Store)
			{
				if (maker)
				{
					Assert.True(phone.Backend.Store.Responses[response.Id].HasWon);
				}
				else
				{
					Assert.False(phone.Backend.Store.Responses.ContainsKey(response.Id));
				}
			}
		}

		/// <summary>
		/// A challenge's video on its page: the page's player has its renderer (the HLS view) from
		/// the platform, as the page's list has its own; touched, it plays, and the phone settles
		/// after an input while it plays.
		/// </summary>
		[Fact]
		public void WatchAChallengesVideo()
		{
			AtNewsFeed();
			var title = Post(NewCustomer("Ann"), "Juggle " + NewId()).Title.Text;
			phone.Do("tap menu", "tap Newsfeed", "tap view_button in " + title);
			var page = phone.Phone.CurrentPage;
			Assert.IsType<DroidContentFeedListViewRenderer>(Platform.GetRenderer(Find<FormsContentFeedListView>(page)));
			var player = Find<HyperMediaPlayer>(page);
			Assert.IsType<HlsTextureView>(Assert.IsType<HyperMediaPlayerRenderer>(Platform.GetRenderer(player)).Control);

			phone.Do("tap video in " + title);
			var clock = System.Diagnostics.Stopwatch.StartNew();
			phone.Do("");

			Assert.InRange(clock.Elapsed, TimeSpan.Zero, TimeSpan.FromSeconds(5));
			Assert.Equal(HyperMediaPlayerState.Playing, player.CurrentPlayerState);
			Assert.True(player.Position > TimeSpan.Zero);
			phone.Do("tap video in " + title);
		}

		#region Helpers

		/// <summary>At the news feed, with no alert or action sheet left open by the last test.</summary>
		void AtNewsFeed()
		{
			while (!Android.App.ActivityHost.IsAway && Android.App.ActivityHost.Dialogs.OfType<Xamarin.Forms.Platform.Android.PageDialog>().Any())
			{
				phone.Do("back");
			}
			phone.AtNewsFeed();
		}

		/// <summary>
		/// On a recorder page: names the video, touches the record button to start recording and
		/// again to stop it; the recorder joins the clip and the page goes on. The recorder view has
		/// its renderer (the stand-in camera) from the platform while the page shows, and loses it
		/// when the page has gone.
		/// </summary>
		void Record(string name)
		{
			var page = phone.Phone.CurrentPage;
			recorded.Add(((CreateChallengeViewModel)page.BindingContext).VideoContent.LocalId);
			phone.Do("type Name your Challenge = " + name, "tap FormsRecordButton");
			var recorder = Find<FormsVideoRecorder>(page);
			Assert.IsType<DroidVideoRecorderRenderer>(Platform.GetRenderer(recorder));
			phone.Do("tap FormsRecordButton");
			for (int i = 0; i < 10 && phone.Phone.CurrentPage == page; i++)
			{
				phone.Phone.Settle();
			}
			Assert.NotSame(page, phone.Phone.CurrentPage);
			Assert.Null(Platform.GetRenderer(recorder));
		}

		static T Find<T>(Element root)
		{
			return All(root).OfType<T>().First();
		}

		/// <summary>The element and all inside it, the cells of lists included.</summary>
		static IEnumerable<Element> All(Element element)
		{
			yield return element;
			var inside = ((IElementController)element).LogicalChildren.AsEnumerable();
			var list = element as ListView;
			if (list != null)
			{
				var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
				inside = list.IsGroupingEnabled
					? Enumerable.Range(0, rows.Count).SelectMany(g => rows.GetGroup(g).Cast<Element>())
					: Enumerable.Range(0, rows.Count).Select(r => (Element)rows[r]);
			}
			if ((element as ViewCell)?.View != null)
			{
				inside = new[] { ((ViewCell)element).View };
			}
			foreach (var child in inside)
			{
				foreach (var e in All(child))
				{
					yield return e;
				}
			}
		}

		Bet Stored(string title)
		{
			lock (phone.Backend.Store)
			{
				return phone.Backend.Store.Bets.Values.Single(b => b.Title.Text == title);
			}
		}

		#endregion
	}
}
