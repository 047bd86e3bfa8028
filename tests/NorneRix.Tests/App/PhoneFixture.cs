using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Phone = AndroidLauncher.Phone;
using NorneRix.App;
using NorneRix.Framework;
using NorneRix.Proxies;
using NorneRix.Tests.Backend;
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

		PhoneFixture()
		{
			Task.Run(Backend.InitializeAsync).GetAwaiter().GetResult();
			Phone.Start(new Uri(Backend.BaseUri));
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
