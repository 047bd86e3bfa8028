using System.Collections.Generic;
using System.Linq;
using NorneRix.App;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Proxies;
using NorneRix.Tests.Backend;
using Xunit;
using static NorneRix.Tests.App.PhoneFixture;

namespace NorneRix.Tests.App
{
	/// <summary>
	/// Videos and what follows them on the phone: a feed video played to its end and counted, the
	/// vote after a challenge's video, the inbox's video messages, and the notifications that the
	/// backend pushes to the phone. What other customers do, they do through the proxies.
	/// </summary>
	[Collection("Android host")]
	public class MediaTests
	{
		readonly PhoneFixture phone = PhoneFixture.Started;

		IReadOnlyList<string> Screen { get { return phone.Phone.Screen(); } }

		string Row(string text)
		{
			return Screen.FirstOrDefault(line => line.StartsWith("Row:") && line.Contains(text));
		}

		/// <summary>At the news feed, loaded again, with the customer's new public challenge (or bet of another application) on it.</summary>
		string OnFeed(string title, string applicationId = null)
		{
			phone.AtNewsFeed();
			Post(NewCustomer("Olga", "Video"), title, applicationId: applicationId);
			phone.Do("tap menu", "tap Newsfeed");
			return Row(title);
		}

		/// <summary>A video message from the customer, in a new thread with the app's customer, as the app sends one.</summary>
		static void Send(User from, string text)
		{
			var to = AppMain.Customer.Id;
			var video = Video(from, text);
			As(from, async () =>
			{
				var thread = Check.Ok(await MessageProxy.CreateAsync(new MessageThread { CustomerIds = new List<string> { from.Id, to } }));
				return Check.Ok(await MessageProxy.CreateAsync(new Message { ThreadId = thread.Id, CustomerId = from.Id, Content = video }));
			});
		}

		/// <summary>
		/// A touch on a challenge's video in the feed plays it: the backend serves its playlist, whose
		/// length is the video's (the player ends there, and only knows the end from it), and the
		/// count of plays to the end under it rises.
		/// </summary>
		[Fact]
		public void PlayAFeedVideoToItsEnd()
		{
			var title = "Skip rope " + NewId();
			Assert.EndsWith(title + " | 0", OnFeed(title));

			phone.Do("tap video in " + title);
			phone.Until(() => Row(title).EndsWith(title + " | 1"));
		}

		/// <summary>
		/// After a bet's video the user is asked For or Against the bet maker; the vote reaches the
		/// backend.
		/// </summary>
		[Fact]
		public void VoteOnABetAfterItsVideo()
		{
			var title = "Run a mile " + NewId();
			Assert.DoesNotContain("[For]", OnFeed(title, "BETS_APP"));

			phone.Do("tap video in " + title);
			phone.Until(() => Row(title).Contains("[For] | [Against]"));
			phone.Do("tap For in " + title);
			phone.Until(() => Row(title).Contains("You're rooting FOR the betmaker!"));
			lock (phone.Backend.Store)
			{
				var bet = phone.Backend.Store.Bets.Values.Single(b => b.Title.Text == title);
				Assert.True(phone.Backend.Store.EdgeOf(bet, AppMain.Customer.Id).HasVotedUp);
			}
		}

		/// <summary>
		/// Two video messages from another customer: the inbox lists both, and a touch on one's video
		/// loads it and plays it to its end (its end-of-video buttons show).
		/// </summary>
		[Fact]
		public void InboxVideoMessages()
		{
			phone.AtNewsFeed();
			var ann = NewCustomer("Ann", "Sender");
			var first = "First hello " + NewId();
			var second = "Second hello " + NewId();
			Send(ann, first);
			Send(ann, second);

			phone.Do("tap menu", "tap Inbox");
			Assert.IsType<InboxPage>(phone.Phone.CurrentPage);
			Assert.StartsWith("Row: [video] | " + second, Row(second));
			Assert.DoesNotContain("Share", Row(first));
			phone.Do("tap video in " + first);
			phone.Until(() => Row(first).Contains("Share"));
		}

		/// <summary>
		/// A message and an invitation from another customer each show a notification on the phone
		/// (the backend pushes it to the phone's registration, the phone's GCM connection hands it to
		/// the app); a touch on it opens the inbox or the challenge.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void PushNotification(bool invitation)
		{
			phone.AtNewsFeed();
			var ann = NewCustomer("Ann", "Pusher");
			var title = "Juggle " + NewId();
			if (invitation)
			{
				Post(ann, title, BetPrivacy.Private, AppMain.Customer.Id);
			}
			else
			{
				Send(ann, title);
			}
			var text = invitation ? "Ann Pusher challenged you" : "Ann Pusher sent you a message";
			phone.Until(() => Screen.Contains("Notification: " + (invitation ? "New challenge: " : "New message: ") + text));

			phone.Do("tap " + text);
			Assert.DoesNotContain(Screen, line => line.StartsWith("Notification:"));
			if (invitation)
			{
				Assert.IsType<ManageBetPage>(phone.Phone.CurrentPage);
				Assert.Contains("Page: " + title, Screen);
			}
			else
			{
				Assert.IsType<InboxPage>(phone.Phone.CurrentPage);
			}
		}
	}
}
