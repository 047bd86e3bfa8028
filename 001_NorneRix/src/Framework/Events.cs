/*
 * Holds the fixed text of named app events, grouped by screen or flow, and getters that pick one
 * of those texts from a bet type, bet status, privacy setting, member list or post content type.
 * Most bet getters test Custom, then Sports, and fall back to the prediction text for every other
 * type. The teammate, opponent, view and post getters instead return null when no text fits.
 * GetBetPrivacyEvent builds its text from words, matching the fixed privacy fields for the three
 * main types and adding names for the others.
 */
using System;
using System.Collections.Generic;
using NorneRix.DataObjects;
using System.Text;

namespace NorneRix.Framework
{
	public static class Events
	{
		/// <summary>
		/// Every field is a public static string without readonly, so any code can reassign it, and
		/// later getter calls then return the new text. The getters return the text itself, not the
		/// field name, so changing a value changes what every caller receives.
		/// </summary>
		public static string FirstTimeLaunch = "First Time Launch";
		public static string NewCustomer = "New Customer";

		/// <summary>
		/// SignUpTerms sits in the sign-up group, but its text is "Get Terms View", so matching
		/// names on the "Sign Up" prefix misses it.
		/// </summary>
		public static string SignUpLoaded = "Sign Up Loaded";
		public static string SignUpInvalidInput = "Sign Up Invalid Input";
		public static string SignUpSubmitted = "Sign Up Submitted";
		public static string SignUpCompleted = "Sign Up Completed";
		public static string SignUpFailed = "Sign Up Failed";
		public static string SignUpTerms = "Get Terms View";

		public static string LocationAllowed = "Location Allowed";
		public static string LocationDenied = "Location Denied";

		public static string LoginLoaded = "Login Loaded";
		public static string LoginInvalidInput = "Login Invalid Input";
		public static string LoginSubmitted = "Login Submitted";
		public static string LoginFailed = "Login Failed";
		public static string LoginPasswordRequired = "Login Password Required";
		public static string LoginForgotPassword = "Login Forgot Password Tap";

		/// <summary>
		/// FacebookHelper's error and completed getters choose among the Login, Connect Read and
		/// Connect Write texts by permission and login state. The Submitted, Aborted and Renew
		/// texts are not returned by those getters.
		/// </summary>
		public static string FacebookRenewCredentailsError = "Facebook Renew Credentials Error";
		public static string FacebookLoginSubmitted = "Facebook Login Submitted";
		public static string FacebookLoginError = "Facebook Login Error";
		public static string FacebookLoginAborted = "Facebook Login Aborted";
		public static string FacebookLoginCompleted = "Facebook Login Completed";
		public static string FacebookConnectReadSubmitted = "Facebook Connect Read Submitted";
		public static string FacebookConnectWriteSubmitted = "Facebook Connect Write Submitted";
		public static string FacebookConnectReadCompleted = "Facebook Connect Read Completed";
		public static string FacebookConnectWriteCompleted = "Facebook Connect Write Completed";
		public static string FacebookConnectReadError = "Facebook Connect Read Error";
		public static string FacebookConnectWriteError = "Facebook Connect Write Error";

		public static string TutorialLoaded = "Tutorial Loaded";
		public static string TutorialCompleted = "Tutorial Completed";		
		public static string TutorialSkipped = "Tutorial Skipped";
		public static string TutorialDone = "Tutorial Done";

		public static string InviteLoaded = "Invite Loaded";

		public static string InviteFacebookFriendsError = "Invite Facebook Friends Error";
		public static string InviteFacebookFriendsCanceled = "Invite Facebook Friends Canceled";
		public static string InviteFacebookFriendsCompleted = "Invite Facebook Friends Completed";

		public static string InvitePhoneContactsError = "Invite Phone Contacts Error";
		public static string InvitePhoneContactsCanceled = "Invite Phone Contacts Canceled";
		public static string InvitePhoneContactsSubmitted = "Invite Phone Contacts Submitted";
		public static string InvitePhoneContactsCompleted = "Invite Phone Contacts Completed";
		public static string InvitePhoneContactsGetInviteesError = "Invite Phone Contacts Get Invitees Completed";

		public static string FindFriendsLoaded = "Find Friends Loaded";
		public static string FindFriendsInvalidInput = "Find Friends Invalid Input";
		public static string FindFriendsSearchSubmitted = "Find Friends Search Submitted";
		public static string FindFriendsSearchCompleted = "Find Friends Search Completed";
		public static string FindFriendsError = "Find Friends Error";

		public static string NewBetLoaded = "New Bet Loaded";
		public static string NewBetCompleted = "New Bet Completed";

		/// <summary>
		/// These texts repeat the Invite texts above with a "New Bet" prefix. No getter in this
		/// class chooses between the two sets, so the caller decides which one applies.
		/// </summary>
		public static string NewBetInviteFacebookFriendsError = "New Bet Invite Facebook Friends Error";
		public static string NewBetInviteFacebookFriendsCanceled = "New Bet Invite Facebook Friends Canceled";
		public static string NewBetInviteFacebookFriendsCompleted = "New Bet Invite Facebook Friends Completed";

		public static string NewBetInvitePhoneContactsError = "New Bet Invite Phone Contacts Error";
		public static string NewBetInvitePhoneContactsCanceled = "New Bet Invite Phone Contacts Canceled";
		public static string NewBetInvitePhoneContactsSubmitted = "New Bet Invite Phone Contacts Submitted";
		public static string NewBetInvitePhoneContactsCompleted = "New Bet Invite Phone Contacts Completed";

		/// <summary>
		/// The Custom, Sports and Prediction groups follow one pattern, and the getters below
		/// choose among the three by BetType. For a getter to return a new text, it needs a field
		/// in each group and a branch in that getter.
		/// </summary>
		public static string NewCustomBetLoaded = "New Custom Bet Loaded";
		public static string NewCustomBetInvalidInput = "New Custom Bet Invalid Input";
		public static string NewCustomBetSubmitted = "New Custom Bet Submitted";
		public static string NewCustomBetError = "New Custom Bet Error";
		public static string NewCustomBetCompleted = "New Custom Bet Completed";
		/// <summary>
		/// The Added, Share, Hashtag and end-mode texts are returned by per-type getters such as
		/// GetBetPhotoEvent. No getter returns the Private, Friends or Public fields directly;
		/// GetBetPrivacyEvent builds the same text from words.
		/// </summary>
		public static string CustomBetSpectatorAdded = "Custom Bet Spectator Added";
		public static string CustomBetTeammateAdded = "Custom Bet Teammate Added";
		public static string CustomBetOpponentAdded = "Custom Bet Opponent Added";
		public static string CustomBetOpponent2Added = "Custom Bet Opponent 2 Added";
		public static string CustomBetPhotoAdded = "Custom Bet Photo Added";
		public static string CustomBetShareFacebook = "Custom Bet Share Facebook";
		public static string CustomBetShareTwitter = "Custom Bet Share Twitter";
		public static string CustomBetShareTumblr = "Custom Bet Share Tumblr";
		public static string CustomBetEnterHashtag = "Custom Bet Enter Hashtag";
		public static string CustomBetPrivate = "Custom Bet Private";
		public static string CustomBetFriends = "Custom Bet Friends";
		public static string CustomBetPublic = "Custom Bet Public";
		public static string CustomBetAutoExpiry = "Custom Bet Auto Expiry";
		public static string CustomBetManualEnd = "Custom Bet Manual End";

		public static string NewSportsBetLoaded = "New Sports Bet Loaded";
		public static string NewSportsBetInvalidInput = "New Sports Bet Invalid Input";
		public static string NewSportsBetSubmitted = "New Sports Bet Submitted";
		public static string NewSportsBetError = "New Sports Bet Error";
		public static string NewSportsBetCompleted = "New Sports Bet Completed";
		public static string SportsBetSpectatorAdded = "Sports Bet Spectator Added";
		public static string SportsBetTeammateAdded = "Sports Bet Teammate Added";
		public static string SportsBetOpponentAdded = "Sports Bet Opponent Added";
		public static string SportsBetOpponent2Added = "Sports Bet Opponent 2 Added";
		public static string SportsBetPhotoAdded = "Sports Bet Photo Added";
		public static string SportsBetShareFacebook = "Sports Bet Share Facebook";
		public static string SportsBetShareTwitter = "Sports Bet Share Twitter";
		public static string SportsBetShareTumblr = "Sports Bet Share Tumblr";
		public static string SportsBetEnterHashtag = "Sports Bet Enter Hashtag";
		public static string SportsBetPrivate = "Sports Bet Private";
		public static string SportsBetFriends = "Sports Bet Friends";
		public static string SportsBetPublic = "Sports Bet Public";
		public static string SportsBetAutoExpiry = "Sports Bet Auto Expiry";
		public static string SportsBetManualEnd = "Sports Bet Manual End";

		public static string NewPredictionLoaded = "New Prediction Loaded";
		public static string NewPredictionInvalidInput = "New Prediction Invalid Input";
		public static string NewPredictionSubmitted = "New Prediction Submitted";
		public static string NewPredictionError = "New Prediction Error";
		public static string NewPredictionCompleted = "New Prediction Completed";
		/// <summary>
		/// Predictions have no teammate or opponent texts. That is why GetBetTeammateEvent and
		/// GetBetOpponentEvent return null for them instead of falling back.
		/// </summary>
		public static string PredictionSpectatorAdded = "Prediction Spectator Added";
		public static string PredictionPhotoAdded = "Prediction Photo Added";
		public static string PredictionShareFacebook = "Prediction Share Facebook";
		public static string PredictionShareTwitter = "Prediction Share Twitter";
		public static string PredictionShareTumblr = "Prediction Share Tumblr";
		public static string PredictionEnterHashtag = "Prediction Enter Hashtag";
		public static string PredictionPrivate = "Prediction Private";
		public static string PredictionFriends = "Prediction Friends";
		public static string PredictionPublic = "Prediction Public";
		public static string PredictionAutoExpiry = "Prediction Auto Expiry";
		public static string PredictionManualEnd = "Prediction Manual End";

		public static string FirstBetCompleted = "First Bet Completed";
		public static string ActiveBetsLoaded = "Active Bets Loaded";
		public static string ActiveBetsNullsLoaded = "Active Bets Nulls Loaded";
		public static string PendingBetsLoaded = "Pending Bets Loaded";
		public static string PendingBetsNullsLoaded = "Pending Bets Nulls Loaded";
		public static string PayUpBetsLoaded = "Pay Up Bets Loaded";
		public static string PayUpBetsNullsLoaded = "Pay Up Bets Nulls Loaded";
		public static string HistoryBesLoaded  = "History Bets Loaded";
		public static string HistoryBetsNullsLoaded  = "History Bets Nulls Loaded";
		public static string OnTapLoaded  = "On Tap Loaded";
		public static string OnTapMarqueeSwipe  = "On Tap Marquee Swipe";

		public static string SettingsLoaded = "Settings Loaded";

		public static string HelpCenterLoaded = "Help Center Loaded";

		public static string MyProfileLoaded = "My Profile Loaded";
		public static string ProfileLoaded = "Profile Loaded";
		public static string ProfilePhotoSubmitted = "Profile Photo Submitted";
		public static string ProfilePhotoError = "Profile Photo Error";
		public static string ProfilePhotoCompleted = "Profile Photo Completed";

		public static string MenuLoaded = "Menu Loaded";

		public static string HomeLoaded = "Home Loaded";

		public static string MemoryWarning = "Memory Waring";

		/// <summary>
		/// Each View…Loaded text is returned only by GetViewBetEvent, keyed on type and status. The
		/// Pay Up texts map to BetStatus.Accepted and the Paid texts to BetStatus.Calculated.
		/// </summary>
		public static string ViewCustomPendingBetLoaded = "View Custom Pending Bet Loaded";
		public static string ViewSportsPendingBetLoaded = "View Sports Pending Bet Loaded";

		public static string ViewCustomActiveBetLoaded = "View Custom Active Bet Loaded";
		public static string ViewSportsActiveBetLoaded = "View Sports Active Bet Loaded";

		public static string ViewCustomPayUpBetLoaded = "View Custom Pay Up Bet Loaded";
		public static string ViewSportsPayUpBetLoaded = "View Sports Pay Up Bet Loaded";

		public static string ViewCustomPaidBetLoaded = "View Custom Paid Bet Loaded";
		public static string ViewSportsPaidBetLoaded = "View Sports Paid Bet Loaded";

		public static string ViewCustomWelchedBetLoaded = "View Custom Welched Bet Loaded";
		public static string ViewSportsWelchedBetLoaded = "View Sports Welched Bet Loaded";

		public static string ViewActivePredictionLoaded = "View Active Prediction Loaded";
		public static string ViewClosedPredictionLoaded = "View Closed Prediction Loaded";

		/// <summary>
		/// Returned by the three post getters at the end of the class, which pick the Photo or Text
		/// variant from the post's content type.
		/// </summary>
		public static string ViewBetPhotoSubmitted = "View Bet Photo Submitted";
		public static string ViewBetPhotoError = "View Bet Photo Error";
		public static string ViewBetPhotoCompleted = "View Bet Photo Completed";

		public static string ViewBetTextSubmitted = "View Bet Text Submitted";
		public static string ViewBetTextError = "View Bet Text Error";
		public static string ViewBetTextCompleted = "View Bet Text Completed";

		public static string BetSuggestionsLoaded = "Bet Suggestions Loaded";

		public static string ForgotPasswordLoaded = "Forgot Password Loaded";

		public static string PickSportEventLoaded = "Pick Sport Event Loaded";

		public static string BrowserLoaded = "Browser Loaded";

		public static string ViewImageLoaded = "View Image Loaded";

		public static string ChangePasswordLoaded = "Change Password Loaded";
		public static string SetPasswordLoaded = "Set Password Loaded";
        
		public static string GetNewsSubmitted = "Get News Submitted";
		public static string GetNewsError = "Get News Error";
		public static string GetNewsCompleted = "Get News Completed";

		public static string TwitterConnectSubmitted = "Twitter Write Connect Submitted";
		public static string TwitterConnectError = "Twitter Write Connect Error";
		public static string TwitterConnectCompleted = "Twitter Write Connect Completed";

		public static string TumblrConnectSubmitted = "Tumblr Write Connect Submitted";
		public static string TumblrConnectError = "Tumblr Write Connect Error";
		public static string TumblrConnectCompleted = "Tumblr Write Connect Completed";

		public static string PendingBet = "Pending Bet";
		public static string ActiveBet = "Active Bet";
		public static string PayUpBet = "Pay Up Bet";
		public static string ClosedBet = "Closed Bet";

		public static string RegisterForRemoteNotificationInvalidDeviceToken = "Register For Remote Notification Invalid Device Token";
		public static string RegisterForRemoteNotificationError = "Register For Remote Notification Error";

		public static string SetDeviceTokenSubmitted = "Set Device Token Submitted";
		public static string SetDeviceTokenCompleted = "Set Device Token Completed";
		public static string SetDeviceTokenError = "Set Device Token Error";

		public static string InviteFacebookFriendsNewsFeedPromptTapped = "Invite Facebook Friends News Feed Prompt Tapped";
		public static string InvitePhonebookContactsNewsFeedPromptTapped = "Invite Phonebook Contacts Friends News Feed Prompt Tapped";
		public static string FindFriendsNewsFeedPromptTapped = "Find Friends News Feed Prompt Tapped";
		public static string AddProfilePhotoNewsFeedPromptTapped = "Add Profile Photo News Feed Prompt Tapped";
		public static string AddMobileNumberNewsFeedPromptTapped = "Add Mobile Number News Feed Prompt Tapped";
		public static string NewSportsBetNewsFeedPromptTapped = "New Sports Bet News Feed Prompt Tapped";
		public static string NewCustomBetNewsFeedPromptTapped = "New Custom Bet News Feed Prompt Tapped";
		public static string NewPredictionNewsFeedPromptTapped = "New Prediction News Feed Prompt Tapped";

		public static string ScoresLoaded = "Scores Loaded";

		public static string ScoresGetLeagueSubmitted = "Scores Get League Submitted";
		public static string ScoresGetLeagueError = "Scores Get League Error";
		public static string ScoresGetLeagueCompleted = "Scores Get League Completed";

		public static string ScoresEventLoaded = "Scores Event Loaded";

		public static string ScoresGetEventSubmitted = "Scores Get Event Submitted";
		public static string ScoresGetEventError = "Scores Get Event Error";
		public static string ScoresGetEventCompleted = "Scores Get Event Completed";

		public static string CreateAddressBookError = "Create Address Book Error";
		public static string LoadContactsError = "Load Contacts Error";

		public static string PushNotificationAcknowledged = "Push Notification Acknowledged";

		public static string VideoRecordError = "Video Record Error";
		public static string VideoStopRecording = "Video Stop Recording";
		public static string VideoStartRecording = "Video Start Recording";
		public static string VideoSetupCaptureSession = "Video Setup Capture Session";
		public static string VideoPauseCaptureSession = "Video Pause Capture Session";
		public static string VideoResumeCaptureSession = "Video Resume Capture Session";
		public static string VideoStopAndTearDownCaptureSession = "Video Stop And Tear Down Capture Session";

	    /// <summary>
	    /// Unlike the other texts, this one ends with a colon and a space, so any text appended to
	    /// it stays separated from it.
	    /// </summary>
	    public static string ScreenTransition = "Screen Tranision: ";
	    public static string ScreenTransitionTypePush = "Push";
	    public static string ScreenTransitionTypePushModal = "Push Modal";
	    public static string ScreenTransitionTypeSetDetail = "Set Detail";
	    public static string ScreenTransitionTypePop = "Pop";
	    public static string ScreenTransitionTypeBack = "Back";
	    public static string ScreenTransitionTypePopModal = "Pop Modal";

		public static string NORDEMEXInitializedWithFallbackNode = "NORDEMEX Initialized With Fallback Node";
		public static string NORDEMEXInitializedUsingNode = "NORDEMEX Initialized Using Node";

		public static string NORDEMEXUploadWithFallbackNode = "NORDEMEX Uploading With Fallback Node";
		public static string NORDEMEXUploadUsingNode = "NORDEMEX Uploading Using Node";

		public static string Logout = "Log Out";

		/// <summary>
		/// Custom and Sports are checked explicitly. Every other type, including SoloBet and
		/// TrueFalse, falls through to the prediction text. The four getters that follow use the
		/// same order and fallback.
		/// </summary>
		public static string GetBetLoadedEvent(BetType type)
		{
			if (type == BetType.Custom)
				return NewCustomBetLoaded;

			if (type == BetType.Sports)
				return NewSportsBetLoaded;												

			return NewPredictionLoaded;
		}

		public static string GetBetInvalidInputEvent(BetType type)
		{
			if (type == BetType.Custom)
				return NewCustomBetInvalidInput;

			if (type == BetType.Sports)
				return NewSportsBetInvalidInput;												

			return NewPredictionInvalidInput;
		}

		public static string GetBetSubmittedEvent(BetType type)
		{
			if (type == BetType.Custom)
				return NewCustomBetSubmitted;

			if (type == BetType.Sports)
				return NewSportsBetSubmitted;												

			return NewPredictionSubmitted;
		}

		public static string GetBetErrorEvent(BetType type)
		{
			if (type == BetType.Custom)
				return NewCustomBetError;

			if (type == BetType.Sports)
				return NewSportsBetError;												

			return NewPredictionError;
		}

		/// <summary>
		/// Same three-way choice. For BetType.TrueFalse this returns NewPredictionCompleted, "New
		/// Prediction Completed".
		/// </summary>
		public static string GetBetCompletedEvent(BetType type)
		{
			if (type == BetType.Custom)
				return NewCustomBetCompleted;

			if (type == BetType.Sports)
				return NewSportsBetCompleted;												

			return NewPredictionCompleted;
		}

		/// <summary>
		/// Logged when a bet is created to end at its expiry. Same fallback: any type that is not
		/// Custom or Sports reports as a prediction.
		/// </summary>
		public static string GetBetAutoExpiryEvent(BetType type)
		{
			if (type == BetType.Custom)
				return CustomBetAutoExpiry;

			if (type == BetType.Sports)
				return SportsBetAutoExpiry;

			return PredictionAutoExpiry;
		}

		/// <summary>
		/// Logged when a bet is created to be ended by hand. Same fallback as the expiry event.
		/// </summary>
		public static string GetBetManualyEndEvent(BetType type)
		{
			if (type == BetType.Custom)
				return CustomBetManualEnd;

			if (type == BetType.Sports)
				return SportsBetManualEnd;

			return PredictionManualEnd;
		}

		/// <summary>
		/// Unlike the getters above, this has no prediction fallback. Any type other than Custom or
		/// Sports returns null, so callers must handle a null result.
		/// </summary>
		public static string GetBetTeammateEvent(BetType type)
		{
			if (type == BetType.Custom)
				return CustomBetTeammateAdded;
			
			if (type == BetType.Sports)
				return SportsBetTeammateAdded;

			return null;
		}

		public static string GetBetOpponentEvent(BetType type, List<BetMember> members)
		{			
			// A null or empty list gives null before the type is even looked at.
			if (members == null || members.Count == 0)
				return null;

			// The text depends on how many members are in the list, not on which member was added.
			// A Custom bet with one member gives "Custom Bet Opponent Added"; with two it gives
			// "Custom Bet Opponent 2 Added".
			if (type == BetType.Custom && members.Count == 1)
				return CustomBetOpponentAdded;
			else if (type == BetType.Custom && members.Count == 2)
				return CustomBetOpponent2Added;			
			else if (type == BetType.Sports && members.Count == 1)
				return SportsBetOpponentAdded;		
			else if (type == BetType.Sports && members.Count == 2)
				return SportsBetOpponent2Added;

			// Reached for three or more members, and for any type other than Custom or Sports
			// whatever the count. For example, a Prediction with one member gives null.
			return null;
		}

		/// <summary>
		/// Spectator, photo, share and hashtag texts exist for all three kinds, so this getter and
		/// the five after it fall back to the prediction text rather than null.
		/// </summary>
		public static string GetBetSpectatorEvent(BetType type)
		{
			if (type == BetType.Custom)
				return CustomBetSpectatorAdded;
			
			if (type == BetType.Sports)
				return SportsBetSpectatorAdded;

			return PredictionSpectatorAdded;
		}

		public static string GetBetPhotoEvent(BetType type)
		{
			if (type == BetType.Custom)
				return CustomBetPhotoAdded;
			
			if (type == BetType.Sports)
				return SportsBetPhotoAdded;

			return PredictionPhotoAdded;
		}

		public static string GetBetShareFacebookEvent(BetType type)
		{
			if (type == BetType.Custom)
				return CustomBetShareFacebook;
			
			if (type == BetType.Sports)
				return SportsBetShareFacebook;

			return PredictionShareFacebook;
		}

		public static string GetBetShareTwitterEvent(BetType type)
		{
			if (type == BetType.Custom)
				return CustomBetShareTwitter;
			
			if (type == BetType.Sports)
				return SportsBetShareTwitter;

			return PredictionShareTwitter;
		}

		public static string GetBetTumblrEvent(BetType type)
		{
			if (type == BetType.Custom)
				return CustomBetShareTumblr;
			
			if (type == BetType.Sports)
				return SportsBetShareTumblr;

			return PredictionShareTumblr;
		}

		public static string GetBetHashtagEvent(BetType type)
		{
			if (type == BetType.Custom)
				return CustomBetEnterHashtag;
			
			if (type == BetType.Sports)
				return SportsBetEnterHashtag;

			return PredictionEnterHashtag;
		}

		/// <summary>
		/// Builds the text from a type word, a space and a privacy word instead of returning a
		/// field, so it also covers SoloBet and TrueFalse, which have no fixed fields. Sports with
		/// Friends gives "Sports Bet Friends", the same text as SportsBetFriends. TrueFalse with
		/// All gives "True Or False Public".
		/// </summary>
		public static string GetBetPrivacyEvent(BetType type, BetPrivacy privacy)
		{
			StringBuilder text = new StringBuilder ();

			// The type checks are separate ifs, but an enum value matches at most one, so at most
			// one type word is appended. A type outside these five appends nothing, and the result
			// starts with the space.
			if (type == BetType.Custom)
				text.Append ("Custom Bet");

			if (type == BetType.Sports)
				text.Append ("Sports Bet");

			if (type == BetType.Prediction)
				text.Append ("Prediction");

			if (type == BetType.SoloBet)
				text.Append ("Solo Bet");

			if (type == BetType.TrueFalse)
				text.Append ("True Or False");
			
			// The space is always appended, so a privacy value outside the three checked leaves a
			// trailing space, as in "Custom Bet ".
			text.Append (" ");

			// BetPrivacy.All is written as "Public", matching the *Public fields above.
			if (privacy == BetPrivacy.All)
				text.Append ("Public");		

			if (privacy == BetPrivacy.Friends)
				text.Append ("Friends");		

			if (privacy == BetPrivacy.Private)
				text.Append ("Private");			

			return text.ToString ();
		}

		/// <summary>
		/// Checks each type and status pair in turn and returns the first match. Pairs not listed
		/// give null: a Pending or Accepted prediction, any SoloBet or TrueFalse, or a status other
		/// than Pending, Active, Accepted, Calculated and Welched.
		/// </summary>
		public static string GetViewBetEvent(BetType type, BetStatus status)
		{
			if (type == BetType.Custom && status == BetStatus.Pending)
				return ViewCustomPendingBetLoaded;

			if (type == BetType.Sports && status == BetStatus.Pending)
				return ViewSportsPendingBetLoaded;

			if (type == BetType.Custom && status == BetStatus.Active)
				return ViewCustomActiveBetLoaded;

			if (type == BetType.Sports && status == BetStatus.Active)
				return ViewSportsActiveBetLoaded;

			// Predictions have only two view texts: Active here and Calculated, which is reported
			// as a closed prediction.
			if (type == BetType.Prediction && status == BetStatus.Active)
				return ViewActivePredictionLoaded;

			// Accepted maps to the Pay Up texts for Custom and Sports only.
			if (type == BetType.Custom && status == BetStatus.Accepted)
				return ViewCustomPayUpBetLoaded;

			if (type == BetType.Sports && status == BetStatus.Accepted)
				return ViewSportsPayUpBetLoaded;

			// Calculated maps to the Paid texts for Custom and Sports, and to the closed text for
			// Prediction just below.
			if (type == BetType.Custom && status == BetStatus.Calculated)
				return ViewCustomPaidBetLoaded;

			if (type == BetType.Sports && status == BetStatus.Calculated)
				return ViewSportsPaidBetLoaded;

			if (type == BetType.Prediction && status == BetStatus.Calculated)
				return ViewClosedPredictionLoaded;

			if (type == BetType.Custom && status == BetStatus.Welched)
				return ViewCustomWelchedBetLoaded;

			if (type == BetType.Sports && status == BetStatus.Welched)
				return ViewSportsWelchedBetLoaded;

			return null;
		}

		/// <summary>
		/// Reads post.Content.Type without null checks, so a null post or a null Content throws
		/// NullReferenceException instead of returning null.
		/// </summary>
		public static string GetPostSubmittedEvent(BetPost post)
		{
			if (post.Content.Type == ContentType.Photo)
				return ViewBetPhotoSubmitted;
			else if (post.Content.Type == ContentType.Text)
				return ViewBetTextSubmitted;

			// Content types other than Photo and Text give null. The error and completed getters
			// below follow the same rule.
			return null;
		}

		public static string GetPostErrorEvent(BetPost post)
		{
			if (post.Content.Type == ContentType.Photo)
				return ViewBetPhotoError;
			else if (post.Content.Type == ContentType.Text)
				return ViewBetTextError;

			return null;
		}

		/// <summary>
		/// With the two getters above, this gives a Submitted, Error and Completed set for one
		/// post, chosen only by its content type.
		/// </summary>
		public static string GetPostCompletedEvent(BetPost post)
		{
			if (post.Content.Type == ContentType.Photo)
				return ViewBetPhotoCompleted;
			else if (post.Content.Type == ContentType.Text)
				return ViewBetTextCompleted;

			return null;
		}
	}			
}
