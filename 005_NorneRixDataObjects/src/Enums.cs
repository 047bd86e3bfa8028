/*
 * Defines the fixed value sets shared by the data objects, such as statuses, kinds and types for
 * bets, teams, members, content, customers, reminders, SMS and notifications, plus two static
 * classes of constants. Most enums are numbered implicitly from zero, so reordering members or
 * inserting one changes the numeric value of every member after it. Where members carry explicit
 * values, this is noted beside them.
 */
using System;

namespace NorneRix.DataObjects
{
    public enum ActivityComponentType
    {
        Api,
        Portal,
        RalviBex
    }

    public enum ActivityMethodType
    {
        Put,
        Post,
        Get,
        Delete
    }
    
    #region ApplicationStats
    
	public enum ApplicationStatsType
	{
		Daily,
		Monthly,
		Year
	}

    #endregion

    #region Bet

    /// <summary>
    /// Pending through Tied take the implicit values 0 to 9, so Accepted = 10 continues the
    /// sequence; after Refunded = 29 the next member is WaitingForAccept = 31, so no member has the
    /// value 30.
    /// </summary>
    public enum BetStatus
	{
		Pending,
		Active,
		Closed,
		Paid,
		Rejected,
		InProgress,
		Welched,
		Expired,
		Cancelled,
		Tied,
		Accepted = 10,
		AcceptedPayup = 11,
		Approved = 12,
		AutoCancel = 13,
		AutoWin = 14,
		AwaitingPayup = 15,
		BettingCompleted = 16,
		BettingInProgress = 17,
		Calculated = 18,
		Completed = 19,
		Concluded = 20,
		Created = 21,
		Deleted = 22,
		History = 23,
		Initialising = 24,
		Open = 25,
		PendingAccept = 26,
		Proposed = 27,
		RefundAccepted = 28,
		Refunded = 29,
		WaitingForAccept = 31,
		WaitingForOthers = 32,
		Won = 33
	}

	public enum BetNotificationStatus
	{
		Pending,
		Seen
	}

	public enum BetPrivacy
	{
		All,
		Friends,
		Private
	}
    
    public enum BetResponseLabel
	{
		Attempt,
		VictorySpeech,
		PayUpTestimony
	}
    
    #region BetTeam

    public enum BetTeamFamily
    {
        // No team.
        None,

        // All participants are in 1 single team.
        Single,

        // Participants are split in 2 teams.
        Two,

        // Participants are split in many teams.
        Many,

        /// <summary>
        /// Solo continues the numbering at 4, right after Many, which is implicitly 3.
        /// </summary>
        Solo = 4,
        Team = 5,
        Group = 6,
        Runner = 7
    }

    public enum BetTeamSide
    {
        BetMaker,
        Opponent,
        /// <summary>
        /// Audience is fixed at 255 and NotAssigned at -1, apart from BetMaker at 0 and Opponent at
        /// 1; a new member added after Opponent would take the value 2.
        /// </summary>
        Audience = 255,

        /// <summary>
        /// Not a side of the bet: given for a customer who is on no team.
        /// </summary>
        NotAssigned = -1,
    }

    public enum BetTeamStatus
    {
        None,
        Lost,
        Won
    }

    #endregion

    #region BetMember

    public enum BetMemberStatus
    {
        Pending,
        Confirmed,
        Denied
    }
    
    /// <summary>
    /// Every member has an explicit value, 0 to 17 with no gaps, so the order of declaration does
    /// not set the numbers.
    /// </summary>
    public enum BetType
    {
        Custom = 0,
        Sports = 1,
        Prediction = 2,
        SoloBet = 3,
        TrueFalse = 4,
        Contest = 5,
        CrowdDare = 6,
        CrowdVote = 7,
        Experience = 8,
        FriendVote = 9,
        Friendly = 10,
        Guess = 11,
        NewsfeedBet = 12,
        Normal = 13,
        Open = 14,
        Round = 15,
        Single = 16,
        YouDidIt = 17
    }

    #endregion

    #endregion

    #region Contents

    /// <summary>
    /// Mov is 3 here but 1 in VideoFormat, so the two enums cannot be converted into each other by
    /// number.
    /// </summary>
    public enum ContentFormat
	{
		Jpeg,
		Mp4,
		PlainText,
        Mov
    }

	public enum ContentType
	{
        Photo,
        Video,
		Text,
        FacebookPhoto,
    }
    
    #endregion

    #region Customers

    public enum CustomerKind
	{
		Any,
        Follower,
        Following,
		Friend,
		RecentFriend,
		SuggestedFriend
	}

	public enum CustomerStatus
	{
		Active,
		Invited,
		Deleted
	}

	/// <summary>
	/// Plain int constants 1 to 7 rather than an enum, so each can be used directly wherever an int
	/// is expected.
	/// </summary>
	public static class CustomerTags
	{
		public const int UserName = 1;

		public const int FirstName = 2;

		public const int LastName = 3;

		public const int EMail = 4;

		public const int BirthDate = 5;

		public const int MobilePhone = 6;

		public const int Password = 7;        
	}

	public enum DeviceOperatingSystem
	{
		iOS,
		Android
	}

	public enum EMailStatus
	{
		Pending,
		Confirmed
    }

    #region Friendships

    public enum FriendshipStatus
	{
		None,
		Pending,
		Accepted,
		Removed,
	}

    #endregion

    #region Followers

    public enum FollowerStatus
    {
        None,
        Follow,
        Unfollow,
    }
    #endregion
    public enum InvitationMethod
	{
		Facebook,
		Mobile
	}

	public enum MobileStatus
	{
		None,
		Pending,
		Confirmed,
		Denied
	}

	public enum PhoneLabel
	{
		Mobile,
		Other
	}

    #endregion

    #region DataAccessLayer

    public enum DataOperationType
	{
		Read,
		Insert,
		Update,
		Delete   
	}
    
    #endregion

    #region Hits

    /// <summary>
    /// Kinds of hit counted on a bet; each names a BetHits counter.
    /// </summary>
    public enum BetHitType
    {
        Viewed,
        Impression,
        AutoPlay,
        PlayedToEnd,
        Replayed,
        Shared,
        Liked,
        CommentPosted,
        ResponsePosted
    }

    /// <summary>
    /// Kinds of hit counted on a bet response; each names a Hits counter.
    /// </summary>
    public enum BetResponseHitType
    {
        /// <summary>
        /// This list has no Viewed member, so each shared name is one lower here than in
        /// BetHitType; for example, Impression is 0 here and 1 there.
        /// </summary>
        Impression,
        AutoPlay,
        PlayedToEnd,
        Replayed,
        Shared,
        Liked,
        CommentPosted
    }

    #endregion

    #region EventsAndNodes

    public enum NodeStatus
	{
		Unknow,
		Online,
		Offline
    }
        
    #endregion

    #region Messages

    public enum MessageStatus
	{
		Pending,
		Seen
    }
    
    #endregion

    #region News

    public enum NewsType
    {
        Publication,
        Humor
    }

    #endregion

    #region Notifications

    public enum BetPushNotificationStatus
	{
		Pending,
		Process,
		Failed,
		Closed
	}
    
	public enum BetPushNotificationType
	{
		Create,
		Close,
        Winner,
		Nominate
	}

    #endregion

    #region Photos

    public enum PhotoFormat
	{
		Jpeg
	}

	/// <summary>
	/// Only Default is zero; Small, Medium and Large carry explicit values, so casting one to int
	/// gives 50, 200 or 600 rather than its position.
	/// </summary>
	public enum PhotoSize
    {
        Default = 0,
        Small = 50,
        Medium = 200,
        Large = 600
    }
    #endregion

    

    #region PushNotifications

    public enum PushNotificationStatus
	{
        None,
		Sent,
        Failed,
        Acknowledged
	}

    #endregion

	#region RatePrompt

    public enum RatePromptStatus
    {
        None,
        Remind,
        Done,
        Never
    }
    
    #endregion

    #region Reminders

    public enum ReminderMethod
    {
        None,
        Sms,
        Push
    }

    public enum ReminderPitch
    {
        Nice,
        Firm,
        Dick,
        /// <summary>
        /// None is set to 3, the value it would take implicitly, and the explicit value keeps it at
        /// 3 even if the members above it change.
        /// </summary>
        None = 3
    }

    public enum ReminderStatus
    {
        Sent,
        Failed
    }

    public enum ReminderType
    {
        Pay,
        Close,
        Accept
    }

    #endregion

    #region Reporting

    public enum ReportStatus
	{
		Pending,
		UnderReview,
		Closed
	}

    #endregion

    #region SMS
    
    public enum SmsDirection
	{
		Incoming,
		Outgoing,
		Reply
    }

    public enum SmsStatus
	{
		None,
		Queued,
		Sending,
		Sent,
		Failed
	}

	
	/// <summary>
	/// Its 27 members are numbered implicitly, so inserting a member into any of its groups shifts
	/// the value of every member after it.
	/// </summary>
	public enum SmsType
	{
		None,
        
		MobileNumberNotRecognized,
		InvalidInput,

		PendingMobileNumberConfirmation,
		MobileNumberConfirmed,
		MobileNumberDenied,
		
		QuickBetHelp,
        
		// New Bet          
		PendingBetTitle,
		PendingBetTerms,
		PendingBetOpponent,
		PendingBetOutcome,
		BetCreated,
		OpponentNotFound,

		// Pending Bet Confirmation
		PendingBetConfirmation,
		BetConfirmed,
		BetDenied,
		BetActive,
		InvalidPendingBetConfirmationInput,

		Invite,
		ResetPassword,

        Reminder,

        BetCreatedNotification,
        BetAcceptedNotification,
        BetRejectedNotification,
        BetClosedNotification,
        BetPaidNotification,
        BetWelchedNotification,
	}
    
    #endregion

    #region SocialNetwork

    /// <summary>
    /// The attribute gives only a message, without the error flag, so code that still uses this
    /// enum continues to build.
    /// </summary>
    [Obsolete("This enum is obsolete.")]
	public enum SocialNetworkPermission
	{
		Read,
		Write,
	}

	public enum SocialNetworkType
	{
		Facebook,
		Twitter,
		Tumblr
	}

    #endregion

    #region Sport

    public enum Screen
	{
		PreNewBet,
		NewBet,
		SportsLines,
		ActiveBet
    }
    
    public enum SportBetType
    {
        None,
        HomeSpreadWin,
        AwaySpreadWin,
        Over,
        Under,
        AwayWin,
        HomeWin
    }

    /// <summary>
    /// String constants rather than an enum, so line types are matched as the upper-case text
    /// PREVIOUS or CURRENT.
    /// </summary>
    public static class SportEventLineType
    {
        public const string Previous = "PREVIOUS";
        public const string Current = "CURRENT";
    }

    #endregion

    #region Suggestions

    public enum SuggestionType
    {
        CustomBetTitle,
        PredictionTitle,
        Outcome,
        Terms
    }

    #endregion 

    #region Videos

    public enum VideoFormat
    {
        Mp4 = 0,
        Mov = 1,
    }

    #endregion

    #region Visibilities
    	public enum VisibilityStatus
	{
		Visible,
		Hidden
	}    
    #endregion

}
