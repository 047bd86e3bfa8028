/*
 * Checks the first launch and the Back key on the started phone. Start checks what the launch left
 * on screen, in the backend Store (read under its lock) and on the device host. Back puts the app
 * into one of five states, presses Back, then checks the page, the flyout or whether the app left
 * for the home screen.
 */
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using NorneRix.App;
using NorneRix.Framework;
using Xamarin.Forms;
using Xunit;

namespace NorneRix.Tests.App
{
	/// <summary>The app's start on the phone, and what Back does in each state MainActivity tells apart.</summary>
	[Collection("Android host")]
	public class StartTests
	{
		readonly PhoneFixture phone = PhoneFixture.Started;

		[Fact]
		public void Start()
		{
			// The first launch shows the tutorial over the sign-in screen; End Tutorial leads to its buttons.
			Assert.IsType<TutorialImagePage>(phone.FirstPage);
			phone.SignedOut();
			var screen = phone.Phone.Screen();
			Assert.Contains("Button: [SIGN UP WITH EMAIL]", screen);
			Assert.Contains("Button: [Sign In!]", screen);
			Assert.IsType<StyledNavigationPage>(phone.Phone.CurrentPage.Parent);

			var store = phone.Backend.Store;
			lock (store)
			{
				Assert.Contains("GET settings", store.Received);
				// The installation registered at start is stored under the id the app keeps in
				// Settings.
				Assert.True(store.Installations.ContainsKey(Settings.InstallationId));
			}
			Assert.False(string.IsNullOrEmpty(PushNotificationHelper.Instance.Token));
			// The background video is placed in the app's data directory and must exist there.
			Assert.StartsWith(ActivityHost.DataDirectory, AppMainOLD.BackgrounVideoSource);
			Assert.True(File.Exists(AppMainOLD.BackgrounVideoSource));
		}

		static bool AtHomeScreen()
		{
			// IsAway alone could mean any outside intent; the last one must also carry the home
			// category.
			return ActivityHost.IsAway && ActivityHost.OutsideIntents.Last().HasCategory(Intent.CategoryHome);
		}

		[Theory]
		[InlineData("flyout open")]
		[InlineData("two modals at the news feed")]
		[InlineData("two modals elsewhere")]
		[InlineData("the root modal")]
		[InlineData("three modals")]
		public void Back(string state)
		{
			// The root modal is the signed-out screen; every other state starts on the news feed.
			if (state == "the root modal")
			{
				phone.SignedOut();
			}
			else
			{
				phone.AtNewsFeed();
			}
			switch (state)
			{
				case "flyout open":
					phone.Do("tap menu");
					break;
				case "three modals":
					phone.Do("tap channeldetailview_search_icon");
					break;
				case "two modals elsewhere":
					phone.Do("tap menu", "tap Profile");
					break;
			}

			phone.Do("back");

			switch (state)
			{
				case "flyout open":
					Assert.False(NavigationHelper.MainPage.IsPresented);
					Assert.IsType<NewsFeedPage>(phone.Phone.CurrentPage);
					break;
				case "two modals at the news feed":
				case "the root modal":
					// With two modals at the feed, or the root alone, Back leaves the app for the
					// home screen.
					Assert.True(AtHomeScreen());
					break;
				case "two modals elsewhere":
					Assert.IsType<NewsFeedPage>(NavigationHelper.MainPage.GetDetailPage());
					// Back from the profile puts the news feed back as the detail and leaves two
					// modals.
					Assert.Equal(2, NavigationHelper.ReturnCountModal());
					break;
				case "three modals":
					// The search page is popped through NavigationHelper: the news feed shows again.
					Assert.IsType<NewsFeedPage>(phone.Phone.CurrentPage);
					Assert.Equal(2, NavigationHelper.ReturnCountModal());
					break;
			}
		}
	}
}
