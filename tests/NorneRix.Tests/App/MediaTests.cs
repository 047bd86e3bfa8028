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

		/// <summary>A video message from the customer, in a new thread with the app's customer, as the app sends one.</summary>
		static void Send(User from, string text)
		{
			var to = AppMain.Customer.Id;
			var video = ChallengeTests.Video(from, text);
			As(from, async () =>
			{
				var thread = Check.Ok(await MessageProxy.CreateAsync(new MessageThread { CustomerIds = new List<string> { from.Id, to } }));
				return Check.Ok(await MessageProxy.CreateAsync(new Message { ThreadId = thread.Id, CustomerId = from.Id, Content = video }));
			});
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
				ChallengeTests.Post(ann, title, BetPrivacy.Private, AppMain.Customer.Id);
			}
			else
			{
				Send(ann, title);
			}
			var text = invitation ? "Ann Pusher challenged you: " + title : "Ann Pusher sent you a message";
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
