using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Phone = AndroidLauncher.Phone;
using NorneRix.App;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Proxies;
using NorneRix.Tests.Backend;
using NorneRix.Tests.Sdk;
using Xunit;

namespace NorneRix.Tests.App
{
	/// <summary>
	/// The app on the stand-in phone (stubs/AndroidLauncher's Phone), started once, on first use,
	/// through its MainLauncher activity against the backend hosted in-process. The Android host
	/// is process-wide, so every test that uses it is in the "Android host" collection. The
	/// helpers bring the app to a known state as a user would, from whatever state the last test
	/// left.
	/// </summary>
	public sealed class PhoneFixture
	{
		static readonly Lazy<PhoneFixture> started = new Lazy<PhoneFixture>(() => new PhoneFixture());

		public static PhoneFixture Started { get { return started.Value; } }

		public BackendFixture Backend { get; } = new BackendFixture();
		public Phone Phone { get; } = new Phone();
		/// <summary>The page the app showed first, at its first launch on the fresh phone.</summary>
		public Xamarin.Forms.Page FirstPage { get; }

		PhoneFixture()
		{
			Task.Run(Backend.InitializeAsync).GetAwaiter().GetResult();
			Phone.Start(new Uri(Backend.BaseUri));
			FirstPage = Phone.CurrentPage;
		}

		/// <summary>A short tag that makes a name, title or id unique.</summary>
		public static string NewId()
		{
			return Guid.NewGuid().ToString("N").Substring(0, 6);
		}

		/// <summary>
		/// What a customer does through the proxies, as their own phone would (null: the app's own
		/// customer); the proxies act for the app again after.
		/// </summary>
		public static T As<T>(User user, Func<Task<T>> work)
		{
			var token = ProxySettings.AccessToken;
			try
			{
				return Task.Run(async () =>
				{
					user?.Use();
					return await work();
				}).GetAwaiter().GetResult();
			}
			finally
			{
				ProxySettings.AccessToken = token;
			}
		}

		/// <summary>Another customer, signed up through the proxies.</summary>
		public static User NewCustomer(string firstName, string lastName = "Tester")
		{
			return As(null, () => User.SignUpAsync(firstName, lastName));
		}

		/// <summary>A 3-second video: long enough to be seen playing across inputs.</summary>
		static readonly Lazy<byte[]> Clip = new Lazy<byte[]>(() =>
		{
			var path = Path.Combine(Path.GetTempPath(), "challenge-" + NewId() + ".mp4");
			TestMedia.MakeClip(path, seconds: 3);
			var data = File.ReadAllBytes(path);
			File.Delete(path);
			return data;
		});

		/// <summary>An uploaded video, as the app uploads a recording.</summary>
		public static Content Video(User by, string text)
		{
			var upload = NewId();
			Check.Ok(As(by, () => UploadProxy.CreateAsync(upload, 0, Clip.Value)));
			return new Content { Type = ContentType.Video, Text = text, ResourceId = upload };
		}

		/// <summary>
		/// A week-long challenge with its video (or a bet of the application named), posted by the
		/// customer (null: the app's own), inviting one if asked.
		/// </summary>
		public static Bet Post(User by, string title, BetPrivacy privacy = BetPrivacy.All, string invitee = null, string applicationId = null)
		{
			var bet = new Bet
			{
				ApplicationId = applicationId ?? FrameworkSettings.ChallangedApplicationIdDevelopment,
				Type = BetType.CrowdDare,
				TeamFamily = BetTeamFamily.Group,
				Privacy = privacy,
				Status = BetStatus.BettingInProgress,
				Expires = DateTime.UtcNow.AddDays(7),
				Title = Video(by, title),
				Terms = new Content(),
			};
			if (invitee != null)
			{
				bet.Teams.Add(new BetTeam { Side = BetTeamSide.Opponent, Members = { new BetMember { CustomerId = invitee, Status = BetMemberStatus.Pending } } });
			}
			return Check.Ok(As(by, () => BetProxy.CreateAsync(bet)));
		}

		/// <summary>The customer (null: the app's own) joins the challenge and responds with a video, as the app does.</summary>
		public static BetResponse Respond(User by, Bet bet, string text)
		{
			var team = new BetTeam { BetId = bet.Id, Side = BetTeamSide.Opponent, Members = { new BetMember { CustomerId = by?.Id ?? AppMain.Customer.Id, Status = BetMemberStatus.Confirmed } } };
			Check.Ok(As(by, () => BetTeamProxy.SetTeamAsync(bet.Id, team)));
			return Check.Ok(As(by, () => BetResponseProxy.SetBetResponse(bet.Id, new BetResponse { Label = BetResponseLabel.Attempt, Content = Video(by, text) })));
		}

		/// <summary>Carries out the user's commands; each must be possible.</summary>
		public void Do(params string[] commands)
		{
			foreach (var command in commands)
			{
				Assert.True(Phone.Do(command), command + ": " + Phone.Problem);
			}
		}

		/// <summary>Lets the app settle until the condition holds (a timer of the app has to fire).</summary>
		public void Until(Func<bool> condition)
		{
			var clock = System.Diagnostics.Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(clock.Elapsed < TimeSpan.FromSeconds(20), "timed out");
				Phone.Settle();
			}
		}

		/// <summary>Runs the app's code on its main thread, then lets the app settle.</summary>
		public void OnMain(Action action)
		{
			Looper.MainLooper.SynchronizationContext.Post(_ => action(), null);
			Phone.Settle();
		}

		/// <summary>
		/// The app in front with no notification showing (swiped away), past the tutorial, with no
		/// modal page over its root or main page, and signed in or at its root page.
		/// </summary>
		void InFront()
		{
			foreach (var id in NotificationManager.Shown.Keys)
			{
				NotificationManager.Dismiss(id);
			}
			if (ActivityHost.IsAway)
			{
				Do("tap NorneRix");
			}
			if (Phone.CurrentPage is TutorialImagePage)
			{
				while (Phone.CurrentPage is TutorialImagePage && !Phone.Screen().Contains("Button: [End Tutorial]"))
				{
					Do("swipe left");
				}
				Do("tap End Tutorial");
			}
			while (NavigationHelper.ReturnCountModal() > (NavigationHelper.MainPage == null ? 1 : 2))
			{
				OnMain(() => NavigationHelper.PopModalAsync());
			}
			if (NavigationHelper.MainPage == null && NavigationHelper.RootPage.StackDepth > 1)
			{
				OnMain(() => NavigationHelper.RootPage.PopToRootAsync());
			}
		}

		/// <summary>Signed out, at the sign-in screen (PreLoginPage).</summary>
		public void SignedOut()
		{
			InFront();
			if (NavigationHelper.MainPage != null)
			{
				OnMain(AppMain.Logout);
			}
			Assert.IsType<PreLoginPage>(Phone.CurrentPage);
		}

		/// <summary>
		/// Signed in, at the news feed with the menu closed: signed up as a new customer through the
		/// sign-up screens if no one is signed in.
		/// </summary>
		public void AtNewsFeed()
		{
			InFront();
			if (NavigationHelper.MainPage == null)
			{
				SignUp();
			}
			if (!(Phone.CurrentPage is NewsFeedPage))
			{
				Do("tap menu", "tap Newsfeed");
			}
			Assert.IsType<NewsFeedPage>(Phone.CurrentPage);
		}

		/// <summary>Signs up a new customer from the sign-in screen, as the user does; returns the e-mail.</summary>
		public string SignUp()
		{
			SignedOut();
			var email = "user+" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@mail.test";
			Do("tap SIGN UP WITH EMAIL", "type What's your name? = Pat Tester", "tap Done",
				"type Email = " + email, "type Password = secret12", "type Confirm Password = secret12", "tap Done");
			Assert.IsType<NewsFeedPage>(Phone.CurrentPage);
			return email;
		}
	}
}
