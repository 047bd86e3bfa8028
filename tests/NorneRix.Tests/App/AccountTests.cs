using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using AndroidHUD;
using NorneRix.App;
using NorneRix.Communication;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Proxies;
using NorneRix.Server;
using NorneRix.Tests.Backend;
using Xunit;
using Account = NorneRix.Server.Account;

namespace NorneRix.Tests.App
{
	/// <summary>
	/// The account, session and settings jobs of the app on the phone: signing in, up and out,
	/// the profile and its photo, the inbox badge, errors, sharing, feedback, push notifications.
	/// </summary>
	[Collection("Android host")]
	public class AccountTests
	{
		readonly PhoneFixture phone = PhoneFixture.Started;

		public AccountTests()
		{
			// No alert left over from a test that failed.
			for (int i = 0; i < 3 && ActivityHost.Dialogs.Any(d => d is Xamarin.Forms.Platform.Android.PageDialog); i++)
				phone.Phone.Do("back");
		}

		Store Store { get { return phone.Backend.Store; } }

		Account AccountOf(string email)
		{
			lock (Store)
			{
				return Store.FindByName(email);
			}
		}

		IReadOnlyList<string> Screen { get { return phone.Phone.Screen(); } }

		int Requests(string request)
		{
			lock (Store)
			{
				return Store.Received.Count(r => r == request);
			}
		}

		static string NewEmail()
		{
			return "pat+" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@mail.test";
		}

		/// <summary>
		/// Signed in, at the news feed: signed in through the sign-in page as a new customer if no
		/// one is. The customer's password is set back to secret12; returns the e-mail.
		/// </summary>
		string SignedIn()
		{
			if (NavigationHelper.MainPage == null)
			{
				phone.SignedOut();
				var sam = PhoneFixture.NewCustomer("Sam", "Signin");
				phone.Do("tap Sign In!", "type Email = " + sam.Customer.EMail, "type Password = " + sam.Password, "tap Sign In");
			}
			phone.AtNewsFeed();
			return WithPassword(AppMain.Customer.EMail);
		}

		string WithPassword(string email)
		{
			lock (Store)
			{
				Store.FindByName(email).Password = "secret12";
			}
			return email;
		}

		/// <summary>Signed in, at the Edit Profile page (Settings, Edit Profile); returns the e-mail.</summary>
		string AtEditProfile()
		{
			if (phone.Phone.CurrentPage is EditProfilePage && ActivityHost.Dialogs.Count == 0)
			{
				return WithPassword(AppMain.Customer.EMail);
			}
			var email = SignedIn();
			phone.Do("tap menu", "tap Settings", "tap Edit Profile");
			Assert.IsType<EditProfilePage>(phone.Phone.CurrentPage);
			return email;
		}

		/// <summary>Answers the alert showing with that button (else cancels it), then checks its title and text.</summary>
		void Alert(string title, string message, string button)
		{
			var screen = Screen;
			if (!phone.Phone.Do("tap " + button))
				phone.Phone.Do("back");
			Assert.Contains("Alert: " + title, screen);
			Assert.Contains("Label: " + message, screen);
		}

		/// <summary>The intent that the app handed to the system (another app, a chooser); the user comes back.</summary>
		Intent CameBackFrom()
		{
			Assert.True(ActivityHost.IsAway, "The app started nothing outside it");
			var intent = ActivityHost.OutsideIntents.Last();
			phone.Do("back");
			return intent;
		}

		#region The phone's camera and gallery
		/// <summary>
		/// The camera or the gallery app, asked for a photo: the user comes back with one (a JPEG
		/// with that EXIF orientation).
		/// </summary>
		void ComeBackWithPhoto(int width, int height, int orientation = 1)
		{
			Assert.Contains("Commands: ok <photo file> (back to the app with it), back (cancelled)", Screen);
			var path = Path.Combine(ActivityHost.DataDirectory, Guid.NewGuid().ToString("N") + ".jpg");
			File.WriteAllBytes(path, Jpeg(width, height, orientation));
			phone.Do("ok " + path);
		}

		// A grey JPEG with an EXIF segment that holds only the orientation.
		static byte[] Jpeg(int width, int height, int orientation)
		{
			var jpeg = new MemoryStream();
			var pixels = Enumerable.Repeat((byte)128, width * height * 3).ToArray();
			new StbImageWriteSharp.ImageWriter().WriteJpg(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, jpeg, 90);
			var exif = new byte[] {
				0xff, 0xe1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0,
				(byte)'M', (byte)'M', 0, 42, 0, 0, 0, 8,
				0, 1, 0x01, 0x12, 0, 3, 0, 0, 0, 1, 0, (byte)orientation, 0, 0,
				0, 0, 0, 0 };
			var data = jpeg.ToArray();
			return data.Take(2).Concat(exif).Concat(data.Skip(2)).ToArray();
		}

		/// <summary>The photo the customer's avatar shows, as the server keeps it; null when none.</summary>
		byte[] AvatarUpload(string email)
		{
			lock (Store)
			{
				var avatar = Store.FindByName(email).Customer.Avatar;
				if (avatar == null)
					return null;
				return Store.Uploads[Store.Photos[avatar.ResourceId].UploadId].Values.Single();
			}
		}
		#endregion

		[Fact]
		public void SignUpWithPhoto()
		{
			phone.SignedOut();
			var email = NewEmail();
			phone.Do("tap SIGN UP WITH EMAIL", "tap signinsignup_pic_add_button", "tap Take Photo");
			Assert.StartsWith("Outside the app: " + Xamarin.Media.MediaPicker.ActionImageCapture, Screen[0]);
			ComeBackWithPhoto(400, 300);
			phone.Do("type What's your name? = Pia Photo", "tap Done",
				"type Email = " + email, "type Password = secret12", "type Confirm Password = secret12", "tap Done");
			// The photo's upload may outlast the quiet that ends an input: the user waits out its "Loading...".
			phone.Until(() => AndHUD.Shared.CurrentDialog == null);

			Assert.IsType<NewsFeedPage>(phone.Phone.CurrentPage);
			var account = AccountOf(email);
			Assert.Equal(new[] { "Pia", "Photo", "secret12" }, new[] { account.Customer.FirstName, account.Customer.LastName, account.Password });
			Assert.True(AvatarUpload(email)?.Length > 0, "No avatar");
			Assert.Empty(ActivityHost.Dialogs);
			phone.Do("tap menu", "tap Settings", "tap Edit Profile");
			Assert.Contains("Image: [" + AccountOf(email).Customer.Avatar.GenerateUrl(sizeInDp: 80) + "]", Screen);
		}

		[Fact]
		public void ProfilePhotoFromGallery()
		{
			var email = AtEditProfile();
			phone.Do("tap Edit", "tap Camera Roll");
			Assert.Equal("Outside the app: android.intent.action.GET_CONTENT image/*", Screen[0]);
			ComeBackWithPhoto(300, 400, 6);
			phone.Until(() => AndHUD.Shared.CurrentDialog == null);

			Assert.True(AvatarUpload(email)?.Length > 0, "No avatar");
			Assert.Contains("Image: [" + AccountOf(email).Customer.Avatar.GenerateUrl(sizeInDp: 80) + "]", Screen);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void SignIn(bool rightPassword)
		{
			phone.SignedOut();
			var sam = PhoneFixture.NewCustomer("Sam", "Signin");
			var email = sam.Customer.EMail;
			phone.Do("tap Sign In!", "type Email = " + email, "type Password = " + (rightPassword ? sam.Password : "wrong"), "tap Sign In");

			if (rightPassword)
			{
				Assert.IsType<NewsFeedPage>(phone.Phone.CurrentPage);
				Assert.Equal(email, AppMain.Customer.EMail);
				lock (Store)
				{
					Assert.Equal(AccountOf(email).Id, Store.SessionOf(AppMain.Token).CustomerId);
				}
				return;
			}
			Alert("Whoops!", "Password was incorrect, please try again.", "OK");
			Assert.IsType<LoginPage>(phone.Phone.CurrentPage);
			Assert.False(AppMain.IsLoggedIn);
		}

		/// <summary>
		/// Forgot Password: the code page asks the reset page for a code (a bad or unknown e-mail is
		/// refused, Ann's gets one mailed); a blank code is refused, a wrong one goes back to the
		/// sign-in screen, the mailed one sets a new password that then signs Ann in.
		/// </summary>
		[Fact]
		public void ForgotPassword()
		{
			phone.SignedOut();
			var ann = PhoneFixture.NewCustomer("Ann", "Reset");
			var email = ann.Customer.EMail;
			phone.Do("tap Sign In!", "tap Forgot Password?");
			Assert.IsType<ForgotPasswordPage>(phone.Phone.CurrentPage);
			phone.Do("tap Get a Code", "type Email = pat.mail.test", "tap Submit");
			Alert("Oops!", "Please enter a valid email address.", "Got it!");
			phone.Do("type Email = " + NewEmail(), "tap Submit");
			Alert("Oops!", "Customer not found", "Ok");
			phone.Do("type Email = " + email, "tap Submit");
			Alert("Challenged", "A message has been sent to your email. Please, check it out and get back to us.", "Got it!");
			string code;
			lock (Store) code = Store.MailedCodes.Single(c => c.Value == AccountOf(email).Id).Key;

			phone.Do("back", "type Email = " + email, "tap Sign In");
			Alert("Oops!", "Please enter the code from your email.", "Got it!");
			phone.Do("type Code = x" + code, "tap Sign In");
			Assert.IsType<PreLoginPage>(phone.Phone.CurrentPage);
			phone.Do("tap Sign In!", "tap Forgot Password?", "type Email = " + email, "type Code = " + code, "tap Sign In",
				"type New password = newpass1", "type Confirm new password = newpass1", "tap Save");
			Assert.IsType<NewsFeedPage>(phone.Phone.CurrentPage);

			phone.Do("tap menu", "tap Settings", "tap Log Out", "tap Yes", "tap Sign In!", "type Email = " + email, "type Password = " + ann.Password, "tap Sign In");
			Alert("Whoops!", "Password was incorrect, please try again.", "OK");
			phone.Do("type Password = newpass1", "tap Sign In");
			Assert.Equal(email, AppMain.Customer.EMail);
		}

		[Theory]
		[InlineData(null, "User Agreement", "Challenged Terms of Use")]
		[InlineData(null, "Privacy Policy", "Challenged Privacy Policy")]
		[InlineData("Settings", "Terms And Conditions", "Challenged Terms of Use")]
		public void TermsPages(string menu, string link, string title)
		{
			if (menu == null)
			{
				phone.SignedOut();
			}
			else
			{
				SignedIn();
				phone.Do("tap menu", "tap " + menu);
			}
			phone.Do("tap " + link);

			Assert.StartsWith("Web page: " + title + " This page is a placeholder", Screen.Single(l => l.StartsWith("Web page: ")));
		}

		[Theory]
		[InlineData("", null, "Please enter your first name.")]
		[InlineData("Pat Tester", "pat.mail.test", "Please enter a valid email address.")]
		public void SignUpRejects(string name, string email, string error)
		{
			phone.SignedOut();
			int posted = Requests("POST customer");
			phone.Do("tap SIGN UP WITH EMAIL", "type What's your name? = " + name, "tap Done");
			if (email != null)
			{
				phone.Do("type Email = " + email, "type Password = secret12", "type Confirm Password = secret12", "tap Done");
			}
			Alert("Oops!", error, "Got it!");
			Assert.IsType(email == null ? typeof(SignUpPage) : typeof(SignupEmailPage), phone.Phone.CurrentPage);
			Assert.Equal(posted, Requests("POST customer"));
			Assert.False(AppMain.IsLoggedIn);
		}

		/// <summary>
		/// The phone's Facebook user signs in: a new customer, named by Facebook, first invites friends
		/// (as Tell A Friend does) and is done; asked, as the app asks once a run, they enter their
		/// settings (a new name) and go on to the news feed. After logging out, with a new token, their
		/// own account again. Another new Facebook customer, done inviting, goes on to start a challenge.
		/// </summary>
		[Fact]
		public void SignInWithFacebook()
		{
			Xamarin.Facebook.Login.LoginManager.UserId = Guid.NewGuid().ToString("N");
			phone.SignedOut();
			phone.Do("tap SIGN IN WITH FACEBOOK");
			Assert.Equal(new[] { "Outside the app: " + Xamarin.Facebook.Login.LoginManager.ActionLogin, "Commands: ok (back to the app with Ok), back (cancelled)" }, Screen);
			phone.Do("ok");

			Assert.IsType<InvitePage>(phone.Phone.CurrentPage);
			var account = AppMain.Customer.Id;
			lock (Store)
			{
				Assert.Equal(Xamarin.Facebook.Login.LoginManager.UserId, Store.Accounts[account].Facebook.ProfileId);
			}
			phone.Do("tap Email");
			Assert.Equal(Intent.ActionChooser, CameBackFrom().Action);
			phone.Do("tap Done");
			Alert("Challenged", "Would you like to enter your phone number to enable SMS betting?", "Yes");
			Assert.DoesNotContain("Row: Log Out", Screen);
			phone.Do("tap Edit Profile", "tap Facebook User", "type First Name = Fay", "tap Save", "back", "back");
			Assert.IsType<NewsFeedPage>(phone.Phone.CurrentPage);
			phone.SignedOut();
			phone.Do("tap SIGN IN WITH FACEBOOK", "ok");

			Assert.IsType<NewsFeedPage>(phone.Phone.CurrentPage);
			Assert.Equal((account, "Fay"), (AppMain.Customer.Id, AppMain.Customer.FirstName));
			Xamarin.Facebook.Login.LoginManager.UserId = Guid.NewGuid().ToString("N");
			phone.SignedOut();
			phone.Do("tap SIGN IN WITH FACEBOOK", "ok", "tap Done");
			Assert.IsType<PreCreateChallengePage>(phone.Phone.CurrentPage);
			Assert.NotEqual(account, AppMain.Customer.Id);
		}

		/// <summary>
		/// Facebook's requests dialog, through which the app invites Facebook friends to a challenge:
		/// the invite is done once the user has sent it there, or cancelled it.
		/// </summary>
		[Theory]
		[InlineData("ok")]
		[InlineData("back")]
		public void InviteToChallengeThroughFacebook(string answer)
		{
			SignedIn();
			System.Threading.Tasks.Task invite = null;
			phone.OnMain(() => invite = Xamarin.Forms.DependencyService.Get<IFacebookService>().InviteToBetAsync(
				new Dictionary<string, string> { { "team0", AppSettings.BitlyLink }, { "team1", AppSettings.BitlyLink } }));
			Assert.Equal("Outside the app: " + Xamarin.Facebook.Widget.WebDialog.ActionRequests, Screen[0]);
			Assert.False(invite.IsCompleted);
			phone.Do(answer);
			Assert.True(invite.IsCompletedSuccessfully);
			Assert.IsType<NewsFeedPage>(phone.Phone.CurrentPage);
		}

		[Fact]
		public void LogOut()
		{
			SignedIn();
			phone.Do("tap menu", "tap Settings", "tap Log Out");
			Alert("Challenged", "Are you sure you want to log out?", "Yes");

			Assert.IsType<PreLoginPage>(phone.Phone.CurrentPage);
			Assert.Null(AppMain.Customer);
			Assert.False(AppMain.IsLoggedIn);
			Assert.Contains("Button: [Sign In!]", Screen);
		}

		[Fact]
		public void SessionEndedOnServer()
		{
			SignedIn();
			phone.Do("tap menu", "tap Settings", "tap Edit Profile", "tap Change Password",
				"type Current Password = secret12", "type New Password = newpass12", "type Confirm New Password = newpass12");
			lock (Store)
			{
				Store.Sessions.Remove(AppMain.Token);
			}
			phone.Do("tap Save");

			Alert("Oops!", "HTTP Error - Unauthorized.\n\nIf the problem persists. Try deleting and redownloading the app.", "Ok");
			Assert.IsType<PreLoginPage>(phone.Phone.CurrentPage);
			Assert.False(AppMain.IsLoggedIn);
		}

		[Theory]
		[InlineData("name", "First Name", "Patricia")]
		[InlineData("email", "Email", "patricia@mail.test")]
		[InlineData("link", "Edit your website link", "http://pat.example")]
		public void EditProfile(string row, string field, string value)
		{
			var email = AtEditProfile();
			if (row == "email")
			{
				value = "new" + email;
			}
			phone.Do("tap " + (row == "name" ? AppMain.Customer.Name : row == "email" ? email : "Edit your website link"),
				"type " + field + " = " + value, "tap Save");

			Assert.IsType<EditProfilePage>(phone.Phone.CurrentPage);
			var customer = AccountOf(row == "email" ? value : email).Customer;
			Assert.Equal(value, row == "name" ? customer.FirstName : row == "email" ? customer.EMail : customer.Link);
			Assert.Contains("Label: " + (row == "name" ? value + " " + customer.LastName : value), Screen);
			if (row == "name")
			{
				// The new name shows to others, and on one's profile.
				var others = PhoneFixture.As(PhoneFixture.NewCustomer("Olga"), () => CustomerProxy.GetAsync(customer.Id));
				Assert.Equal(value + " " + customer.LastName, Check.Ok(others).Name);
				phone.Do("tap menu", "tap Profile");
				Assert.Contains("Label: " + value + " " + customer.LastName, Screen);
			}
		}

		/// <summary>
		/// The app refuses what is not an e-mail address, the server one that another account has
		/// (its answer shows, and the page stays); the customer keeps their address.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void EditEmailRejects(bool taken)
		{
			var email = AtEditProfile();
			int updates = Requests("PUT customer/{id}");
			phone.Do("tap " + email, "type Email = " + (taken ? PhoneFixture.NewCustomer("Olga").Customer.EMail : "pat.mail.test"), "tap Save");

			if (taken)
			{
				Alert("Oops!", "This e-mail address is already registered", "Ok");
				Assert.IsType<ChangeEmailPage>(phone.Phone.CurrentPage);
				phone.Do("back");
			}
			else
			{
				Alert("Error", "Please input vaild email address", "OK");
				Assert.Equal(updates, Requests("PUT customer/{id}"));
			}
			Assert.Equal(email, AppMain.Customer.EMail);
			Assert.Contains("Label: " + email, Screen);
		}

		[Theory]
		[InlineData("secret12", null)]
		[InlineData("wrongpass", "The current password is wrong")]
		public void ChangePassword(string current, string error)
		{
			var email = AtEditProfile();
			phone.Do("tap Change Password", "type Current Password = " + current,
				"type New Password = newpass12", "type Confirm New Password = newpass12", "tap Save");

			if (error == null)
			{
				Assert.IsType<EditProfilePage>(phone.Phone.CurrentPage);
				Assert.Equal("newpass12", AccountOf(email).Password);
				return;
			}
			// The server's answer is shown; the page stays for another try.
			var screen = Screen;
			phone.Do("tap Ok");
			Assert.Contains("Alert: Oops!", screen);
			Assert.Equal("Label: " + error, screen.Last(l => l.StartsWith("Label: ")));
			Assert.IsType<ChangePasswordPage>(phone.Phone.CurrentPage);
			Assert.Equal("secret12", AccountOf(email).Password);
		}

		[Fact]
		public void HudWhileSaving()
		{
			var email = AtEditProfile();
			phone.Do("tap Edit your website link", "type Edit your website link = http://hud.example");
			lock (Store)
			{
				// The server is busy: the save waits for it.
				phone.Do("tap Save");
				Assert.Contains("Dialog: Loading...", phone.Phone.Screen());
			}
			phone.Phone.Settle();
			Assert.Null(AndHUD.Shared.CurrentDialog);
			Assert.Empty(ActivityHost.Dialogs);
			Assert.IsType<EditProfilePage>(phone.Phone.CurrentPage);
		}

		[Fact]
		public void InboxBadge()
		{
			phone.SignedOut();
			var sam = PhoneFixture.NewCustomer("Sam", "Signin");
			var email = sam.Customer.EMail;
			lock (Store)
			{
				// Someone sends the customer a video message.
				var me = Store.FindByName(email).Id;
				var thread = new NorneRix.Server.Thread { Id = Store.NewId(), CustomerId = Store.Accounts.Keys.First(id => id != me), Created = DateTime.UtcNow };
				thread.CustomerIds = new List<string> { thread.CustomerId, me };
				Store.Threads[thread.Id] = thread;
			}
			phone.Do("tap Sign In!", "type Email = " + email, "type Password = " + sam.Password, "tap Sign In");

			var inbox = MainPage.menuViewModel.ListItems.Single(i => i.Label == "Inbox");
			Assert.True(inbox.HasBadge);
			phone.Do("tap menu", "tap Inbox");
			Assert.IsType<InboxPage>(phone.Phone.CurrentPage);
			Assert.False(inbox.HasBadge);
		}

		[Theory]
		[InlineData("Facebook", null)]
		[InlineData("Email", "Checkout the Challenge App!")]
		public void TellAFriend(string row, string subject)
		{
			SignedIn();
			phone.Do("tap menu", "tap Settings", "tap Tell A Friend", "tap " + row);

			Assert.EndsWith("-> android.intent.action.SEND text/plain " + (subject == null ? "" : "subject: \"" + subject + "\" ")
				+ "text: \"\n Download iOS: " + AppSettings.AppStoreLink + "\n\n Download Android: " + AppSettings.GooglePlayLink + " http://www.app.example\"", Screen[0]);
			var chooser = CameBackFrom();
			Assert.IsType<TallAFriendPage>(phone.Phone.CurrentPage);
			Assert.Equal(Intent.ActionChooser, chooser.Action);
		}

		[Fact]
		public void Feedback()
		{
			SignedIn();
			phone.Do("tap menu", "tap Settings", "tap Feedback");

			Assert.Equal("Outside the app: android.intent.action.CHOOSER title: \"Send mail...\" -> android.intent.action.SEND plain/text to: feedback@mailhost.example", Screen[0]);
			CameBackFrom();
			Assert.IsType<SettingsPage>(phone.Phone.CurrentPage);
		}

		[Theory]
		[InlineData(4001L, "Email Confirmation Needed")]
		[InlineData(4101L, "Newer App Version")]
		[InlineData(4102L, "OS Version Unsupported")]
		[InlineData(4103L, "Device Unsupported")]
		[InlineData(-2L, "Error")]
		[InlineData(403L, null)]
		public void ServerErrorCodes(long code, string title)
		{
			SignedIn();
			phone.Backend.Refusal = path => path.EndsWith("/customer") ? new ApiError(400, "Told by the server", code) : null;
			try
			{
				phone.Do("tap menu", "tap People");
			}
			finally
			{
				phone.Backend.Refusal = null;
			}

			if (title == null)
			{
				Assert.Empty(ActivityHost.Dialogs);
				return;
			}
			if (code != 4101)
			{
				Alert(title, "Told by the server", "OK");
				return;
			}
			// A newer version: "Update" opens the app's page in the store.
			Alert(title, "Told by the server", "Update");
			var store = CameBackFrom();
			Assert.Equal(Intent.ActionView, store.Action);
			Assert.Equal(AppSettings.GooglePlayLink, store.Data.ToString());
		}
	}
}
