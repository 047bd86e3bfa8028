using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

using NorneRix.App;
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Proxies;
using NORDEMEX.Infrastructure.ApplicationPackageManger;

namespace NorneRix.Framework
{
	public static class AppMain
	{
		/// <summary>
		/// Passed as the installation argument by the installation-based logins in
		/// HandleLoginCustomer and HandleCreateCustomer; those calls do not use
		/// Settings.InstallationId.
		/// </summary>
		private const string LoginInstallationId = "00000000-0000-0000-0000-000000000000";

		/// <summary>
		/// Guarded by isLoopActiveLock through IsLoopActive; in this class only Stop writes it,
		/// setting it to false.
		/// </summary>
		private static bool isLoopActive;
		private static object isLoopActiveLock = new object ();

		/// <summary>
		/// Resolved once, when the class is first touched, from whatever DependencyService has
		/// registered at that moment.
		/// </summary>
		public static MediaPicker MediaPicker = DependencyService.Get<MediaPicker>();

		private static bool IsLoopActive {
			get { lock (isLoopActiveLock) return isLoopActive; }
			set { lock (isLoopActiveLock) isLoopActive = value; }
		}

		/// <summary>
		/// Makes the Token getter push the stored token through the setter exactly once per
		/// process, so ProxySettings picks it up on first read.
		/// </summary>
		private static bool hasSetToken = false;
		public static string Token {
			// A non-blank NativeTokenKey is moved into Settings.Token and then cleared, so it is
			// consumed only once. On the first read the token is also assigned through the setter.
			// A stored value of "abc" sets ProxySettings.AccessToken to "abc". A null value makes
			// SetServer restore the server's app token.
			get {
				string token = Settings.NativeTokenKey;
				if (!string.IsNullOrWhiteSpace (token)) {
					Settings.Token = token;
					Settings.NativeTokenKey = string.Empty;
				}
				token = Settings.Token;
				if (!hasSetToken) {
					Token = token;
					hasSetToken = true;
				}
				return token;
			}
			// A null value resets every ProxySettings endpoint and the app token through
			// SetServer. A non-null value replaces only AccessToken with the user's token, so
			// later proxy calls run as that user.
			set {	
				Settings.Token = value;
				if (value == null) {
					SetServer(); // Resetup for current settings
				} else {
					ProxySettings.AccessToken = value;
				}
			}
		}

		public static bool IsLoggedIn {
			// Reads through the Token getter, so the first call can also apply the one-time token
			// setup described there.
			get { return !string.IsNullOrWhiteSpace (Token); }
		}

		public static event MetaItemHandler<Customer> OnSignedUp;
		public static event ItemResponseCallback<string> OnRennelinLoggedIn;

		/// <summary>
		/// Forwards the response to OnRennelinLoggedIn subscribers with a null state and does
		/// nothing when there are none.
		/// </summary>
		public static void OnRennelinLoggedInAction (Response<string> response)
		{
			var cb = OnRennelinLoggedIn;
			if (cb != null) {
				cb (response, null);
				return;
			}
		}

		/// <summary>
		/// Holds the last code entered on the forgot-password page, so PasswordPage can receive it
		/// after the customer has been loaded.
		/// </summary>
		public static string Code {
			get;
			set;
		}

		public static event Action OnCustomerPopulated;
		private static Customer _customer;
		private static object _customerLock = new object ();
		/// <summary>
		/// Holds a file path, not image bytes: after sign-up it is handed to UploadPictureAsync,
		/// which reads the file, and it is then cleared.
		/// </summary>
		public static string ProfileImageData = null; 
		public static event Action OnLogOut;

		/// <summary>
		/// Setting null clears the view model and raises OnLogOut while _customerLock is still
		/// held. Setting a customer rebuilds the view model from its light object. Outside the lock
		/// it then tags the event log, Insights and push notifications with the customer id, and
		/// raises OnCustomerPopulated. Init wires that event to reload the image data and the bets
		/// count.
		/// </summary>
		public static Customer Customer {
			get { lock (_customerLock) return _customer; } 
			set {
				lock (_customerLock) {
					_customer = value;

					if (_customer == null) {
						_customerViewModel = null;
						var logOut = OnLogOut;
						if (logOut != null)
							logOut();
								
						return;
					}

					_customerViewModel = new CustomerViewModel (_customer.ToLightObject ());
				}

				EventLogHelper.SetUserId (Customer.Id);

				// *** Identify user in Insights
				Dictionary<string,string> paramsIdentify = new Dictionary<string, string> ();

				paramsIdentify.Add ("firstName", Customer.FirstName);
				paramsIdentify.Add ("lastName", Customer.LastName);
				paramsIdentify.Add ("name", Customer.Name);
                paramsIdentify.Add("createdAt", Customer.Created.ToString());
				paramsIdentify.Add ("email", Customer.EMail);
				paramsIdentify.Add ("phone", Customer.MobilePhone);

				Xamarin.Insights.Identify (Customer.Id, paramsIdentify);

				PushNotificationHelper.Instance.CustomerID = _customer.Id;

				var cb = OnCustomerPopulated;
				if (cb != null)
					cb ();
			}
		}

		private static CustomerViewModel _customerViewModel;

		public static CustomerViewModel CustomerViewModel {
			get {
				lock (_customerLock) {
					return _customerViewModel;
				}
			}
		}

		#region ImageData

		private static byte[] _imageData;

		private static object _imageDataLock = new object ();

		/// <summary>
		/// Readers get the array reference under the lock, and only this class can replace it.
		/// </summary>
		public static byte[] ImageData {
			get { lock (_imageDataLock) return _imageData; }
			private set { lock (_imageDataLock) _imageData = value; }
		}

		#endregion

		public static event MetaItemHandler<SocialNetwork> OnNetworkLoggedIn;

		/// <summary>
		/// Subscribers always receive the response with a null item, whatever is passed. The return
		/// value tells the caller whether anyone listened, so the caller can show its own error
		/// when it is false.
		/// </summary>
		public static bool RaiseOnNetworkLoggedIn (Response response, SocialNetwork item)
		{
			var cb = OnNetworkLoggedIn;
			if (cb != null) {
				cb (response, null);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs on the thread pool and fetches the customer only when none is loaded. On success it
		/// returns true before the queued main-thread assignment has necessarily run, so Customer
		/// may still be null right after the await.
		/// </summary>
		public static Task<bool> GetTestCustomer()
		{
			return Task.Run (async () => {
				if (Customer == null) {
					var getCustomerResponse = await CustomerProxy.GetAsync(CancellationToken.None);
					if (!getCustomerResponse.IsSuccessStatusCode) {
						EventLogHelper.ProxyFailedWarning ("CustomerProxy.GetAsync", getCustomerResponse);
						return false;
					}

					if (getCustomerResponse.IsSuccessStatusCode) {
						Device.BeginInvokeOnMainThread (() => {
							Customer = getCustomerResponse.Result;
						});
							
						return true;
					}
				}
				// *** We already have a customer
				return true;
			});
		}

		/// <summary>
		/// The main page is pushed modally without animation and remembered in
		/// NavigationHelper.MainPage; PopToPreLoginPagePostLogout later pops that modal and clears
		/// the reference.
		/// </summary>
		public static void PushMainPage(PageId initialPage = PageId.NewsFeed) {
			var mainPage = new MainPage(initialPage);
			NavigationHelper.PushModalAsync(mainPage, false);
			NavigationHelper.MainPage = mainPage;
		}

		/// <summary>
		/// A null password selects the installation login. After a successful login the token is
		/// stored before the customer is fetched, because that fetch needs it. If the fetch fails,
		/// the token is cleared again and the response is replaced with a failure carrying the
		/// fetch message. Failures go to OnRennelinLoggedIn subscribers when there are any, and
		/// otherwise to ShowError.
		/// </summary>
		private static async void HandleLoginCustomer(object sender, LogInEventArgs inArgs)
		{
			Response<String> response;

			if (inArgs.Password != null) {
				response = await MembershipProxy.LogInWithPasswordAsync (inArgs.Username, inArgs.Password);
				if (!response.IsSuccessStatusCode) {
					EventLogHelper.ProxyFailedWarning ("MembershipProxy.LogInWithPasswordAsync", response, inArgs.Username);
				}
			} else {
				response = await MembershipProxy.LogInWithInstallationAsync (inArgs.Username, LoginInstallationId);
				if (!response.IsSuccessStatusCode) {
					EventLogHelper.ProxyFailedWarning ("MembershipProxy.LogInWithInstallationAsync", response, inArgs.Username);
				}
			}

			if (response.IsSuccessStatusCode) {
				Token = response.Result;

				var getCustomerResponse = await CustomerProxy.GetAsync ();
				if (!getCustomerResponse.IsSuccessStatusCode) {
					EventLogHelper.ProxyFailedWarning ("CustomerProxy.GetAsync", getCustomerResponse);
					Token = null;
					response = new Response<string> ();
					response.Message = getCustomerResponse.Message;
					response.IsSuccessStatusCode = false;
				}

				if (getCustomerResponse.IsSuccessStatusCode) {
					Customer = getCustomerResponse.Result;

					Device.BeginInvokeOnMainThread (() => {
						PushMainPage (PageId.NewsFeed);
					});

					return;
				}
			}

			// Reached for both a failed login and a failed customer fetch; subscribers take over
			// error display completely, so ShowError runs only when nobody listens.
			var loginCallback = OnRennelinLoggedIn;
			if (loginCallback != null) {
				loginCallback (response, null);
				return;
			}

			ShowError (response.Message);
		}
		/// <summary>
		/// OnSignedUp is captured up front and called with the login response when login fails, or
		/// with the create response after success. A failed create reports through
		/// HandleBackendResponse and never reaches OnSignedUp. The password is read before the
		/// create call, from the object the sign-up page supplied.
		/// </summary>
		public static async void HandleCreateCustomer(Customer signingcustomer)
		{
			var hud = DependencyService.Get<IHudService> ();
			hud.ShowHud ("Loading...");

			var password = signingcustomer.PasswordHash;
			var onResult = OnSignedUp;
			Response<Customer> createCustomerResponse;

			// The installation id saved by Init is attached so the server can link the new
			// customer to this device.
			signingcustomer.InstallationId = Settings.InstallationId;

			createCustomerResponse = await CustomerProxy.CreateAsync(signingcustomer);
			if (!createCustomerResponse.IsSuccessStatusCode) {
				AppMain.HandleBackendResponse (createCustomerResponse.Meta);
				hud.HideHud ();
				return;
			}

			var customer = createCustomerResponse.Result;

			// When the user has a password we want to LogIn through RenneLin. Otherwise simply log in with the Installation ID
			Response<String> response;
			// The password login uses the e-mail as typed at sign-up, while the installation login
			// uses the e-mail returned by the server.
			if (customer.HasPassword)
				response = await MembershipProxy.LogInWithPasswordAsync (signingcustomer.EMail, password);
			else
				response = await MembershipProxy.LogInWithInstallationAsync (customer.EMail, LoginInstallationId);
                
			hud.HideHud ();

			if (!response.IsSuccessStatusCode) {
				if (onResult != null) {
					onResult (response, customer);
				}
				return;
			}

			// Token must be set before Customer so that handlers of OnCustomerPopulated make their
			// proxy calls with the new user's token.
			Token = response.Result;
			Customer = customer;

			Device.BeginInvokeOnMainThread (
				() => {
					// The pending profile picture is uploaded only now, because the upload updates
					// the customer and so needs both Token and Customer to be set.
					if (ProfileImageData != null) {
						AppMain.UploadPictureAsync(ProfileImageData);
						ProfileImageData = null;
					}

					PushMainPage(PageId.NewsFeed);
				});

			if (onResult != null)
				onResult (createCustomerResponse, customer);
		}

		private static void HandleInviteDone() {
			Device.BeginInvokeOnMainThread (() => {
				PushMainPage (PageId.NewsFeed);
			});
		}

		/// <summary>
		/// Assumes a token is already in place, since it only fetches the customer; a failed fetch
		/// is logged and the user stays on the current page.
		/// </summary>
		public static async void HandleRetrieveCustomer (object sernder, EventArgs args)
		{
			var getCustomerResponse = await CustomerProxy.GetAsync();
			if (!getCustomerResponse.IsSuccessStatusCode) {
				EventLogHelper.ProxyFailedWarning ("CustomerProxy.GetAsync", getCustomerResponse );
				return;
			}

			EventLogHelper.Log (Events.FacebookLoginCompleted, getCustomerResponse.Result);

			Customer = getCustomerResponse.Result;

			Device.BeginInvokeOnMainThread (() => {
				PushMainPage (PageId.NewsFeed);
			});
		}

		/// <summary>
		/// Clearing Customer first raises OnLogOut. Clearing Token restores the app token through
		/// SetServer. Any cached Facebook session is dropped, so the new login starts from a clean
		/// state.
		/// </summary>
		public static void HandleFacebookLoginPickedUp (object sender, EventArgs args)
		{
			Token = null;
			Customer = null;

			var fbLogin = DependencyService.Get<IFacebookService> ();
			fbLogin.CloseAndClearTokenInformation();

			EventLogHelper.Log (Events.FacebookLoginSubmitted);

			fbLogin.LoginToFacebook (SocialNetworkPermission.Read);
		}

		/// <summary>
		/// Each call builds a new LoginPage with its own handler subscriptions, so reopening the
		/// page does not stack handlers on an old instance.
		/// </summary>
		public static void HandleYBMLoginPickedUp (object sender, EventArgs args)
		{
			var loginPage = new NorneRix.App.LoginPage ();
			loginPage.OnLogIn += HandleLoginCustomer;
			loginPage.OnForgotPasswordPickedUp += HandleForgotPasswordPickedUp;

			NavigationHelper.PushAsync (loginPage);
		}

		public static void HandleNewUserPickedUp (object sender, EventArgs args)
		{
			var createProfilePage = new NorneRix.App.SignUpPage ();
			createProfilePage.Title = "Sign up";
			createProfilePage.OnCreateProfile += HandleCreateCustomer;
			createProfilePage.OnLogin += HandleYBMLoginPickedUp;

			NavigationHelper.PushAsync (createProfilePage);
		}

		private static void HandleForgotPasswordPickedUp (object sender, EventArgs args)
		{
			var forgotPasswordPage = new NorneRix.App.ForgotPasswordPage ();
			forgotPasswordPage.Title = "Forgot Password";
			forgotPasswordPage.OnLogIn += HandleForgotPasswordSmsLogIn;

			NavigationHelper.PushAsync (forgotPasswordPage);
		}

		/// <summary>
		/// The code is checked only after the e-mail passes, so the alert shows the first problem
		/// found: an invalid e-mail hides an invalid code. The Password field carries the code on
		/// this page.
		/// </summary>
		private static async void HandleForgotPasswordSmsLogIn (object sender, LogInEventArgs args)
		{
			var validation = Validator.ValidateEmail (args.Username);
			if (validation.IsValid)
				validation = Validator.ValidateCode (args.Password);
			if (!validation.IsValid) {
				ShowInvalidInput (validation.Message);
				return;
			}

			Code = args.Password;
			var response = await MembershipProxy.LogInWithCodeAsync (args.Username, Code);
			HandleForgotPasswordEmailLoggedIn (response, null);
		}

		/// <summary>
		/// Failure sends the user back to the pre-login page. Success stores the token, loads the
		/// customer and pushes PasswordPage with the saved Code. A failed customer fetch keeps the
		/// token and only logs.
		/// </summary>
		public static async void HandleForgotPasswordEmailLoggedIn (Response<string> response, object asyncState)
		{
			if (!response.IsSuccessStatusCode) {
				EventLogHelper.ProxyFailedWarning("HandleForgotPasswordEmailLoggedIn", response);
				PopToPreLoginPagePostLogout ();
				return;
			}

			Token = response.Result;

			var getCustomerResponse = await CustomerProxy.GetAsync(CancellationToken.None);
			if (!getCustomerResponse.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning ("CustomerProxy.GetAsync", getCustomerResponse);
				return;
			}
                
			Customer = getCustomerResponse.Result;

			Device.BeginInvokeOnMainThread (delegate {
				// *** New password
				var passwordPage = new NorneRix.App.PasswordPage (Code);
				passwordPage.OnPasswordUpdated += HandlePasswordUpdated;
				NavigationHelper.PushAsync (passwordPage);
			});
		}

		/// <summary>
		/// SDKError gets the first chance to show the problem. The generic meta message is shown
		/// only when it did not. The main page is pushed whatever the outcome.
		/// </summary>
		private static void HandlePasswordUpdated (Response response, bool result)
		{
			var isHandled = false;

			var sdkError = SDKError.FromResponse (response);
			if (sdkError != null) {
				isHandled = sdkError.ShowError ();
			}

			if (!isHandled) {
				var metaData = response.Meta;
				if (metaData.IsStatusFailure ()) {
					ShowError (metaData.Message);
				}
			}

			Device.BeginInvokeOnMainThread (() => {
				PushMainPage (PageId.NewsFeed);
			});
		}

		/// <summary>
		/// Customer is cleared before Token so OnLogOut handlers run while the user token is still
		/// configured. Clearing Token then points ProxySettings back at the app token via
		/// SetServer.
		/// </summary>
		public static void Logout ()
		{
			Customer = null;
			Token = null;

			StopLocationUpdate ();

			var facebook = DependencyService.Get<IFacebookService> ();
			if (facebook != null) {
				facebook.CloseAndClearTokenInformation ();
			}

			EventLogHelper.Log (Events.Logout);

			PopToPreLoginPagePostLogout ();
		}

		/// <summary>
		/// Runs on the main thread: first it pops the modal MainPage pushed by PushMainPage, then
		/// it pops the root navigation back to the PreLoginPage built in GetRootPage, which is
		/// expected to be its current page.
		/// </summary>
		private static void PopToPreLoginPagePostLogout ()
		{
			Device.BeginInvokeOnMainThread (async () => {
				await NavigationHelper.PopModalAsync ();
				NavigationHelper.MainPage = null;

				await NavigationHelper.PopToRootAsync ();

				var currentPage = NavigationHelper.RootPage.CurrentPage as PreLoginPage;
				currentPage.ShowCommand ();
			});
		}

		/// <summary>
		/// The assignment is queued to the main thread, so the view-model rebuild and the
		/// OnCustomerPopulated handlers run there; failed responses are ignored.
		/// </summary>
		public static void HandleOnCustomerUpdated (Response<Customer> response)
		{
			if (!response.IsSuccessStatusCode) {
				return;
			}

			var customer = response.Result;

			Device.BeginInvokeOnMainThread (() => {
				Customer = customer;
			});
		}

		/// <summary>
		/// Subscribed to OnCustomerPopulated in Init; both calls are started without awaiting them.
		/// </summary>
		private static void HandleOnCustomerPopulated ()
		{
			ReloadImageDataAsync ();
			RetrieveNewBetsCount ();
		}

		public static async Task ReloadImageDataAsync ()
		{
		}

		#region Location

		private static LocationData _location;
		private static object _locationLock = new object ();

		public static event EventHandler OnLocationUpdated;

		/// <summary>
		/// Reads and writes take _locationLock; only HandleLocationUpdated assigns it in this
		/// class.
		/// </summary>
		public static LocationData Location {
			get { lock (_locationLock) return _location; }
			private set { lock (_locationLock) _location = value; }
		}

		public static void StartLocationUpdate ()
		{
		}

		private static void StopLocationUpdate ()
		{
		}


		private static void HandleLocationUpdated ()
		{
			// Replaces the stored location with a fresh LocationData and then notifies subscribers
			// with a null sender and null arguments.
			Location = new LocationData ();

			var cb = OnLocationUpdated;
			if (cb != null)
				cb (null, null);
		}

		#endregion

		#region News Feed

		public static event EventHandler OnNewsUpdated;

		#endregion

		#region Counter

		public static event Action<Dictionary<BetStatus, int>> OnNewBetsCountChanged;

		private static Dictionary<BetStatus, int> _newBetsCount = new Dictionary<BetStatus, int>();
		private static object _newBetsCountLock = new object ();
		/// <summary>
		/// The lock guards only the swap of the dictionary reference; callers that get the
		/// dictionary read it without holding the lock.
		/// </summary>
		private static Dictionary<BetStatus, int> NewBetsCount {
			get { lock (_newBetsCountLock) return _newBetsCount; }
			set { lock (_newBetsCountLock) _newBetsCount = value; }
		}

		public static async Task RetrieveNewBetsCount ()
		{
		}

		#endregion

		#region Rate Prompt

		private static bool _isRateShown = false;

		private static object _isRateShownLock = new object ();

		/// <summary>
		/// Lock-guarded flag for the rate prompt.
		/// </summary>
		private static bool IsRateShown {
			get { lock (_isRateShownLock) return _isRateShown; }
			set { lock (_isRateShownLock) _isRateShown = value; }
		}

		private static void StartRatePromptLoop ()
		{
		}

		private static void ShowRatePrompt ()
		{
		}

		#endregion

		/// <summary>
		/// Static, so the phone-number prompt after a new Facebook customer's invite page is
		/// offered at most once per process; later invite completions go straight to PreNewBet.
		/// </summary>
		private static bool _completeProfilePromptShown;

		/// <summary>
		/// A logged-in user gets the Facebook network linked to the existing account. Anyone else
		/// is logged in with the Facebook token, then the customer is fetched. On failure of either
		/// server call, the Facebook session is cleared so a retry starts fresh.
		/// </summary>
		public static async Task HandleFacebookTokenGranted(SocialNetworkPermission requestedNetworkPermission, string accessToken, DateTime expirationDate)
		{
			var fbLoginService = DependencyService.Get<IFacebookService> ();

			var request = new SocialNetworkFacebook();
			request.WriteToken = accessToken;
			request.ExpirationDate = expirationDate;

			if (AppMain.IsLoggedIn) {
				DependencyService.Get<IHudService>().ShowHud("Loading...");

				// *** Set Facebook Network on logged/valid user
				var response = await CustomerProxy.SetSocialNetworkAsync (request);
				DependencyService.Get<IHudService>().HideHud();

				// The failed response still goes to FacebookHelper.SetSocialNetwork, so that
				// helper learns of the failure as well as of success.
				if (!response.IsSuccessStatusCode) {
					EventLogHelper.ProxyFailedWarning ("CustomerProxy.SetSocialNetworkAsync", response);
					EventLogHelper.Log (FacebookHelper.GetFacebookErrorEvent (requestedNetworkPermission, AppMain.IsLoggedIn), response.Meta);
                    fbLoginService.CloseAndClearTokenInformation();
					FacebookHelper.SetSocialNetwork (response, response.Result);
					return;
				}

				request = response.Result;
				FacebookHelper.SetSocialNetwork (response, request);
				
				EventLogHelper.Log (FacebookHelper.GetFacebookCompletedEvent (requestedNetworkPermission, AppMain.IsLoggedIn), request);
				
				DependencyService.Get<IHudService>().HideHud();
				return;
			}

			DependencyService.Get<IHudService>().ShowHud("Loading...");

			// *** Login via Facebook Token
			var loginResponse = await MembershipProxy.LogInWithFacebookAsync (accessToken);
			DependencyService.Get<IHudService>().HideHud();

			if (!loginResponse.IsSuccessStatusCode) {
				EventLogHelper.ProxyFailedWarning ("MembershipProxy.LogInWithFacebookAsync", loginResponse);
                fbLoginService.CloseAndClearTokenInformation();
				EventLogHelper.Log (FacebookHelper.GetFacebookErrorEvent (requestedNetworkPermission, AppMain.IsLoggedIn), loginResponse?.Meta);
				// Guarantees subscribers always get a message: an empty or missing server message
				// is replaced with the standard Facebook-failure text.
				if (loginResponse == null || string.IsNullOrEmpty(loginResponse.Message)) {
					loginResponse = new Response<string> ();
					loginResponse.Message = StringConstants.RennelinFacebookLoginFailedMessage;
					loginResponse.IsSuccessStatusCode = false;
				}

				if (!AppMain.RaiseOnNetworkLoggedIn (loginResponse, null))
				{
					ShowError (StringConstants.RennelinFacebookLoginFailedMessage);
				}

				return;
			}

			// Stored before the customer fetch because CustomerProxy.GetAsync needs the user
			// token; a failed fetch clears it again.
			AppMain.Token = loginResponse.Result;

			// *** Get logged Customer
			var customerResponse = await CustomerProxy.GetAsync();

			if (!customerResponse.IsSuccessStatusCode) {
				EventLogHelper.ProxyFailedWarning ("CustomerProxy.GetAsync", customerResponse);
				AppMain.Token = null;
                fbLoginService.CloseAndClearTokenInformation();

				if (AppMain.RaiseOnNetworkLoggedIn (customerResponse, null))
					return;

				ShowError (StringConstants.RennelinFacebookLoginFailedMessage);
				return;
			}

			EventLogHelper.Log (Events.FacebookLoginCompleted, customerResponse.Result);
			EventLogHelper.Log (Events.NewCustomer, customerResponse.Result);


			// Subscribers are told of success before the customer is assigned, because the
			// assignment is only queued to the main thread below.
			AppMain.RaiseOnNetworkLoggedIn (customerResponse, request);

			Device.BeginInvokeOnMainThread (() => {
				
				Customer = customerResponse.Result;

				if (Customer.IsNew) {
					// *** Go to Invite page
					var invitePage = new InvitePage();
					invitePage.OnDone += () => {
						if (!_completeProfilePromptShown) {
							_completeProfilePromptShown = true;
							// In this overload the action runs when the cancel button is chosen.
							// With "No" as accept and "Yes" as cancel, tapping "Yes" returns false
							// and opens SettingsPage, while "No" returns true and does nothing
							// more.
							AppMain.ShowMessage (StringConstants.AppName, "Would you like to enter your phone number to enable SMS betting?", "No", "Yes", () => {
								var settingsPage = new SettingsPage(Customer);
								settingsPage.HideLogOut = true;
								settingsPage.OnSaved += (s, e) => {
									AppMain.PushMainPage(PageId.NewsFeed);
								};

								NavigationHelper.PushAsync(settingsPage);
							});
						}
						else {
							AppMain.PushMainPage(PageId.PreNewBet);
						}
					};

					NavigationHelper.PushAsync(invitePage);
				}
				else {
					AppMain.PushMainPage(PageId.NewsFeed);
				}
			});
		}
		#region Initializer
		/// <summary>
		/// Order matters: the XLabs resolver and EventLogHelper come first so later steps can log.
		/// SetServer runs before the settings request so it has a base URI. Both server requests
		/// are only logged on failure and do not block startup. Each call adds another
		/// OnCustomerPopulated subscription.
		/// </summary>
		public static void Init () {

			// Sets up ServiceLocator to produce DependencyService instances. Used to initialize the logger
			var container = new XLabs.Ioc.SimpleContainer ();
			container.Register<XLabs.Platform.Device.IDevice>((t) => XLabs.Platform.Device.AndroidDevice.CurrentDevice);
			container.Register<XLabs.Platform.Device.IDisplay> ((t) => t.Resolve<XLabs.Platform.Device.IDevice>().Display);
			container.Register<XLabs.Platform.Services.INetwork> ((t) => t.Resolve<XLabs.Platform.Device.IDevice>().Network);
			// Any exception from setting the resolver is written to the console and startup
			// continues.
			try {
				XLabs.Ioc.Resolver.SetResolver (container.GetResolver());
			} catch (Exception ex) {
				Console.WriteLine (ex.Message);
			}

			EventLogHelper.Init ();

			// Setup static data content options.
			SetServer ();
			ProxySettings.BetIncludeOptions = AppSettings.BetIncludeOptions;
			ProxySettings.BetResponseIncludeOptions = AppSettings.BetResponseIncludeOptions;
			ProxySettings.BetTeamIncludeOptions = AppSettings.BetTeamIncludeOptions;
			ProxySettings.LikeIncludeOptions = AppSettings.LikeIncludeOptions;
			ProxySettings.NewsFeedStoryIncludeOptions = AppSettings.NewsFeedStoryIncludeOptions;
			ProxySettings.PostIncludeOptions = AppSettings.PostIncludeOptions;
			ProxySettings.VoteIncludeOptions = AppSettings.VoteIncludeOptions;

			ProxySettings.AppName = AppSettings.AppNameForServer;
			ProxySettings.OSName = Device.OS.ToString();
			ProxySettings.OSVersion = DeviceHelper.OSVersion;
			ProxySettings.DeviceName = DeviceHelper.DeviceName;
			ProxySettings.DeviceVersion = DeviceHelper.DeviceVersion;
			ProxySettings.AppVersion = DeviceHelper.AppVersion;
            
			ProxySettings.Timeout = FrameworkSettings.Timeout;
			ProxySettings.RetryCount = FrameworkSettings.RetryCount;

            var clientSettingsTask = SettingsProxy.GetAsync();
            // Runs on the caller's synchronization context. On success it overwrites the hits
            // service endpoint that SetServer set from AppSettings, and it sets the push and fetch
            // intervals.
            clientSettingsTask.ContinueWith(t => {
                    var response = t.Result;
					if (!response.IsSuccessStatusCode) {
						EventLogHelper.ProxyFailedWarning("SettingsProxy.GetAsync()", response);
					}
					else if (response.Result == null) {
						EventLogHelper.ProxyFailedWarning("SettingsProxy.GetAsync() response.Result is NULL", response);
                    }
                    else {
                        ProxySettings.HitsServiceBaseUri = response.Result.HitsServiceBaseUri;
                        ProxySettings.HitsDirectory = response.Result.HitsServiceDirectory;
                        FrameworkSettings.HitsPushInterval = response.Result.HitsPushInterval;
                        FrameworkSettings.HitsFetchInterval = response.Result.HitsFetchInterval;
                    }
                },
                    TaskScheduler.FromCurrentSynchronizationContext()
               ).LogOnFaulted();

			var deviceGuidProvider = DependencyService.Get<IDeviceGuidProvider> ();
			// Only the first run creates an installation. Its id is saved locally before the
			// server call finishes, so a failed create still leaves an id in Settings and no retry
			// happens on later starts.
			if (string.IsNullOrWhiteSpace (Settings.InstallationId)) {
				var installation = new Installation {
					DeviceId = deviceGuidProvider.UniqueDeviceIdentifier,
					OperatingSystem = DeviceOperatingSystem.Android
				};

				Settings.InstallationId = installation.Id;
				var createInstallationTask = InstallationProxy.CreateAsync (installation);
                createInstallationTask.ContinueWith(t => {
                    var response = t.Result;
                    if (!response.IsSuccessStatusCode) {
						EventLogHelper.ProxyFailedWarning ("InstallationProxy.CreateAsync()", response);
                    } 
					else if (response.Result == null) {
							EventLogHelper.ProxyFailedWarning ("InstallationProxy.CreateAsync() response.Result is NULL", response);
                    }
                },
                    TaskScheduler.FromCurrentSynchronizationContext()
                ).LogOnFaulted();
			}

			OnCustomerPopulated += HandleOnCustomerPopulated;

			StartRatePromptLoop ();
			StartLocationUpdate ();
		}

		/// <summary>
		/// Does nothing unless switching is enabled. Otherwise it flips the default and reapplies
		/// every endpoint, which also puts the app token back in place of any user token.
		/// </summary>
		public static void SwapDevLiveServers() {
			if(AppSettings.EnableSwitchingServers) {
				AppSettings.DefaultToDevServer = !AppSettings.DefaultToDevServer;
				SetServer();
			}
		}
		/// <summary>
		/// Sets the base URI, directory, app token and hits endpoints as one group for the chosen
		/// server. The user token is put back only by the next non-null assignment to Token.
		/// </summary>
		private static void SetServer() {
			if(AppSettings.DefaultToDevServer) {
				ProxySettings.BaseUri = AppSettings.DevRootUri;
				ProxySettings.Directory = AppSettings.DevDirectory;
				ProxySettings.AccessToken = AppSettings.DevApiToken;
				ProxySettings.HitsServiceBaseUri = AppSettings.DevHitsServiceBaseUri;
				ProxySettings.HitsDirectory = AppSettings.DevHitsDirectory;
			} else {
				ProxySettings.BaseUri = AppSettings.LiveRootUri;
				ProxySettings.Directory = AppSettings.LiveDirectory;
				ProxySettings.AccessToken = AppSettings.LiveApiToken;
				ProxySettings.HitsServiceBaseUri = AppSettings.LiveHitsServiceBaseUri;
				ProxySettings.HitsDirectory = AppSettings.LiveHitsDirectory;
			}
		}
		#endregion

		/// <summary>
		/// Clears the loop flag and stops location updates; subscriptions made in Init stay in
		/// place.
		/// </summary>
		public static void Stop() {
			IsLoopActive = false;
			StopLocationUpdate ();
		}

		public static event EventHandler OnSleep;
		public static event EventHandler OnResume;

		/// <summary>
		/// Goes through the full Customer setter, so the identification and OnCustomerPopulated
		/// side effects run, but Token is not touched.
		/// </summary>
		public static void HandleDevCustomerSet(Customer customer) {
			Customer = customer;
		}

		#region NavigationHelpers

		/// <summary>
		/// Evaluated on every use, so alerts appear on whichever page is current at the moment they
		/// are shown.
		/// </summary>
		private static Page AlertPage => NavigationHelper.CurrentPage;


		/// <summary>
		/// Wires the pre-login actions to this class's handlers. The ServerInitialposition message
		/// awaits the caller's init callback when one is given. It then sends
		/// ServerInitiatializedKey with true, so listeners are told even without a callback.
		/// </summary>
		public static Page GetRootPage(Func<Task> handleInitNORDEMEXServer) {
			var preLoginPage = new PreLoginPage ().With (o => {
				o.FacebookLoginPickedUp += HandleFacebookLoginPickedUp;
				o.YBMLoginPickedUp += HandleYBMLoginPickedUp;
				o.NewUserPickedUp += HandleNewUserPickedUp;
				o.RetrieveCustomer += HandleRetrieveCustomer;
				o.InitNORDEMEXServer += handleInitNORDEMEXServer;
			});

			MessagingCenter.Subscribe<PreLoginPage> (preLoginPage, NorneRixPageMessages.ServerInitialposition, async o => {
				if (handleInitNORDEMEXServer != null)
					await handleInitNORDEMEXServer ();
				MessagingCenter.Send (new NORDEMEXPackageManager (), NORDEMEXPackageManager.ServerInitiatializedKey, true);
			});

			NavigationHelper.RootPage = new StyledNavigationPage(preLoginPage);
			NavigationHelper.RootPage.BackgroundColor = Color.Black;

			return NavigationHelper.RootPage;
		}

		#endregion

		#region BootUp Time

		private static Xamarin.ITrackHandle bootTimeHandle = null;
		private static Stopwatch bootTimeStopWatch = null;
		private static long bootTimeLastStep = 0;

		/// <summary>
		/// Stops the Insights timer if one is active and logs a final progress line; after
		/// ReportBootUpTimeCancel the timer is left running and only the line is written.
		/// </summary>
		public static void ReportBootUpTimeComplete()
		{
			if (bootTimeHandle != null)
				bootTimeHandle.Stop ();

			ReportBootUpTimeProgress ("ReportBootUpTimeComplete");
		}

		/// <summary>
		/// Drops the handle, so a later ReportBootUpTimeComplete no longer stops the Insights
		/// timer.
		/// </summary>
		public static void ReportBootUpTimeCancel()
		{
			bootTimeHandle = null;
		}

		/// <summary>
		/// Needs the stopwatch created in the TalriVoApplication constructor. Example: 1500 ms
		/// elapsed with the last step at 1200 ms logs "1500/300".
		/// </summary>
		public static void ReportBootUpTimeProgress(string str)
		{
			var delta = bootTimeStopWatch.ElapsedMilliseconds - bootTimeLastStep;

			Console.WriteLine (string.Format ("{0}/{1}: BootUp: {2}", bootTimeStopWatch.ElapsedMilliseconds, delta, str));
			bootTimeLastStep = bootTimeStopWatch.ElapsedMilliseconds;
		}

		#endregion

		/// <summary>
		/// Each call builds a new application whose constructor restarts the boot-time stopwatch
		/// and builds a new root page.
		/// </summary>
		public static Application LoadApp(Func<Task> handleInitNORDEMEXServer)
		{
			return new TalriVoApplication(handleInitNORDEMEXServer);
		}

		class TalriVoApplication : Application
		{
			public TalriVoApplication(Func<Task> handleInitNORDEMEXServer)
			{
				// The stopwatch must exist before any ReportBootUpTimeProgress call, because that
				// method reads it without a null check.
				bootTimeStopWatch = new Stopwatch ();
				bootTimeStopWatch.Restart ();
				bootTimeHandle = Xamarin.Insights.TrackTime ("BootUp: Time until Newsfeed content displays");
				bootTimeHandle.Start ();

				AppMasterStyle.InitGlobalStyles ();


				MainPage = GetRootPage (handleInitNORDEMEXServer);
			}

			protected override void OnSleep()
			{
				// Subscribers are notified before the base sleep handling, and on resume only
				// after the base handling has run.
				var handler = AppMain.OnSleep;
				if (handler != null)
					handler (null, new EventArgs ());

				base.OnSleep ();
			}

			protected override void OnResume()
			{
				base.OnResume ();

				var handler = AppMain.OnResume;
				if (handler != null)
					handler (null, new EventArgs ());
			}
		}

		#region Error Reporting (Move to Base Flow)

		public static void HandleNullResult() {
			ShowError ("Unexpected null result received.");
		}

		/// <summary>
		/// All alerts are shown on the main thread. Without a callback, the keys "usernameOrEmail",
		/// "installationId" and "password" become fixed texts; the last two both read as an
		/// incorrect password. With a callback it offers "Try again" and "Cancel", and the callback
		/// runs only for "Try again", which returns true.
		/// </summary>
		public static void ShowError(string message, EventHandler dismissed = null) {
			Device.BeginInvokeOnMainThread(() => {
				if(dismissed == null) {
					if (message == "usernameOrEmail") {
						AlertPage.DisplayAlert ("Whoops!", "Username was not found, please try again.", "OK").LogOnFaulted();
					}
					else if (message == "installationId") {
						AlertPage.DisplayAlert ("Whoops!", "Password was incorrect, please try again.", "OK").LogOnFaulted();
					}
					else if (message == "password") {
						AlertPage.DisplayAlert ("Whoops!", "Password was incorrect, please try again.", "OK").LogOnFaulted();
					} else {
						AlertPage.DisplayAlert("Oops!", message, "Ok").LogOnFaulted();
					}


				}
				else {
					var alertDisplayTask = AlertPage.DisplayAlert("Oops!", message, "Try again", "Cancel");
					alertDisplayTask.LogOnFaulted();
					alertDisplayTask.ContinueWith(t => {
						var didPressRetry = t.Result;
						if(didPressRetry && dismissed != null) {
							dismissed(null, null);
						}
					}, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext()).LogOnFaulted();
				}
			});
		}

		/// <summary>
		/// The callback runs after the single-button alert is closed, but not if showing the alert
		/// faults.
		/// </summary>
		public static void ShowInfo(string message, EventHandler<EventArgs> dismissed = null) {
			Device.BeginInvokeOnMainThread(() => {
				var alertDisplayTask = AlertPage.DisplayAlert(StringConstants.AppName, message, "Cool");
				alertDisplayTask.LogOnFaulted();
				alertDisplayTask.ContinueWith(Task => {
					if(dismissed != null) {
						dismissed(null, null);
					}
				}, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext()).LogOnFaulted();
			});
		}

		public static void ShowMessage (string title, string message, string button) {
			Device.BeginInvokeOnMainThread (() => {
				AlertPage.DisplayAlert (title, message, button).LogOnFaulted();
			});
		}

		public static void ShowMessage(string title, string message, string buttonText, Action dismissed) {
			Device.BeginInvokeOnMainThread(() => {
				var alertDisplayTask = AlertPage.DisplayAlert(title, message, buttonText);
				alertDisplayTask.LogOnFaulted();
				alertDisplayTask.ContinueWith(t => {
					if(dismissed != null) {
						dismissed();
					}
				}, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext()).LogOnFaulted();
			});
		}

		/// <summary>
		/// Unlike the other helpers, this one does not switch to the main thread. Without a cancel
		/// text there is only one button, so it returns true once the alert is closed.
		/// </summary>
		public static async Task<bool> ShowMessageAsync (string title, string message, string buttonText, string dismissedButtonText = null) {
			if (dismissedButtonText != null) {
				return await AlertPage.DisplayAlert(title, message, buttonText, dismissedButtonText);
			}
			else  {
				await AlertPage.DisplayAlert(title, message, buttonText);

				return true;
			}
		}

		/// <summary>
		/// The action runs when there is no cancel text or when cancel is chosen. With
		/// "Update"/"Later", tapping "Later" returns false and runs it, while "Update" returns true
		/// and skips it.
		/// </summary>
		public static void ShowMessage(string title, string message, string buttonText, string dismissedButtonText, Action dismissed) {
			Device.BeginInvokeOnMainThread(() => {
				var alertDisplayTask = AlertPage.DisplayAlert(title, message, buttonText, dismissedButtonText);
				alertDisplayTask.LogOnFaulted();
				alertDisplayTask.ContinueWith(t => {
					var result = t.Result;
					if (dismissedButtonText == null || !result) {
						if(dismissed != null) {
							dismissed();
						}
					}
				}, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext()).LogOnFaulted();
			});
		}

		/// <summary>
		/// Only Facebook is handled; other network types, or a missing Facebook service, make this
		/// a no-op.
		/// </summary>
		public static void ConnectToNetwork(SocialNetworkType type, SocialNetworkPermission permission) {
			if (type == SocialNetworkType.Facebook) {
				var fbLogin = DependencyService.Get<IFacebookService> ();
				if (fbLogin != null) {
					fbLogin.LoginToFacebook (permission);
				}
			}
		}

		public static void ShowNotImplemented() {
			Device.BeginInvokeOnMainThread(() => {
				AlertPage.DisplayAlert("Work in progress", "This feature is not yet implemented.", "OK").LogOnFaulted();
			});
		}

		#endregion

		#region File Uploads

		/// <summary>
		/// The argument is a file path. The image is resized to 100×100 and uploaded under a new
		/// GUID. A JPEG Photo is then created that points at that upload, set as the customer's
		/// avatar, and saved. Any failed step hides the HUD and stops without a message, and a null
		/// resize result skips every call.
		/// </summary>
		public static async void UploadPictureAsync (string path) {
			var hud = DependencyService.Get<IHudService> ();
			hud.ShowHud ("Loading...");

			var file = File.ReadAllBytes (path);
			var resizer = DependencyService.Get<IImageResizer> ();
			var data = resizer.ResizeImage (file, 100, 100);


			var id = Guid.NewGuid();
			string uploadId = id.ToString();

			if (data != null) {
				var createUploadResponse = await UploadProxy.CreateAsync (uploadId, 0, data);
                    
				if (!createUploadResponse.IsSuccessStatusCode) {
					hud.HideHud ();
					return;
				}
                    
				// *** Update Photo Object
				var p = new Photo ();
				p.UploadId = uploadId; // The ID of the Upload.
				p.Format = PhotoFormat.Jpeg;
				p.Width = 100;
				p.Height = 100;
					
				var photo = p;
				var createPhotoResponse = await PhotoProxy.CreateAsync (photo);
				if (!createPhotoResponse.IsSuccessStatusCode) {
					hud.HideHud ();
					return;
				}
                    
				var newPhoto = createPhotoResponse.Result;

				// *** Update Customer Object
				Customer.Avatar = new Content {
					ResourceId = newPhoto.Id,
					Type = ContentType.Photo,
					Width = newPhoto.Width,
					Height = newPhoto.Height,
				};

				// The avatar is written onto the shared Customer before the update call, so it
				// stays set locally even if the update fails.
				var currentCustomer = Customer;
				var updateCustomerResult = await CustomerProxy.UpdateAsync (currentCustomer);
				if (!updateCustomerResult.IsSuccessStatusCode) {
					hud.HideHud ();
					return;
				}


				// In the event that we're calling this elsewhere...
				CustomerViewModel.Customer.Avatar = updateCustomerResult.Result.Avatar;
			}

			hud.HideHud ();
		}
		#endregion

		/// <summary>
		/// Returns true when it has shown something to the user. Checks run in order, so specific
		/// codes win over the generic failure: a BadRequest whose message contains "network" shows
		/// the Facebook-profile text, and any other BadRequest falls through to the generic
		/// message.
		/// </summary>
		public static bool HandleBackendResponse(MetaData meta)
		{
			if (meta == null) {
				ShowError ("Unknown error.");
				return true;
			}

			// Logs the user out before the alert, so the user ends up on the pre-login page.
			if (meta.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
				AppMain.Logout();
				ShowError("HTTP Error - Unauthorized.\n\nIf the problem persists. Try deleting and redownloading the app.");
				return true;
			}
				
			// *** Version Check
			if (meta.StatusCode == System.Net.HttpStatusCode.Gone) {
				ShowError(string.Format("A newer version of {0} is avaliable. Please download from the app store.", StringConstants.AppName));
				return true;
			}

			if (meta.StatusCode == System.Net.HttpStatusCode.ServiceUnavailable) {
				ShowInfo(meta.Message);
				return true;
			}

			// Figure out if the FB profile is already registered with us
			if (meta.StatusCode == System.Net.HttpStatusCode.BadRequest && meta.Message.Contains ("network")) {
				ShowError (string.Format("This Facebook profile is already associated with another {0} account. Open Settings and setup the Facebook profile you used to connect with.", StringConstants.AppName));
				return true;
			}

			if (meta.StatusCode == System.Net.HttpStatusCode.MethodNotAllowed && meta.Message.Contains ("network")) {
				ShowError ("This Facebook profile is different from the account you used to connect with. Open Settings and setup the Facebook profile you used to connect with.");
				return true;
			}

			if (meta.IsStatusFailure())
			{
				ShowError (meta.Message);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Same main-thread alert as ShowError but with a "Got it!" button and no message-key
		/// mapping.
		/// </summary>
		public static void ShowInvalidInput (string message) {
			Device.BeginInvokeOnMainThread (() => {
				AlertPage.DisplayAlert ("Oops!", message, "Got it!").LogOnFaulted();
			});
		}

		/// <summary>
		/// "Update" is the accept button, so true opens the store through IRateInAppStore. "Later"
		/// returns false and does nothing, and a platform without that service shows an error
		/// instead.
		/// </summary>
		public static async Task ForceUpdate(string title, string message)
		{
			var update = await ShowMessageAsync(title, message, "Update", "Later");
			if (update)
			{
				var rateApp = DependencyService.Get<IRateInAppStore>();
				if (rateApp != null)
				{
					rateApp.RateApp();
				}
				else
				{
					ShowError("Not Implemented on this platform");
				}
			}
		}
	}
}
