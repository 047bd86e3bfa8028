namespace NorneRix.DataObjects
{
	/// <summary>
	/// The signed-in customer's relation to one bet: notification state, likes, votes, follow,
	/// and the customer's own team.
	/// </summary>
	public class BetEdgeData
	{
		public BetNotificationStatus NotificationStatus { get; set; }
		public BetStatus BetStatus { get; set; }
		public bool HasLiked { get; set; }
		public bool HasVotedUp { get; set; }
		public bool HasVotedDown { get; set; }
		public bool HasFollowed { get; set; }
		public int ResponsesCount { get; set; }
		public BetEdgeDataTeam Team { get; set; }
	}

	/// <summary>
	/// The side of the customer's team and the customer's status on it; null when the customer is
	/// on no team.
	/// </summary>
	public class BetEdgeDataTeam
	{
		public BetTeamSide Side { get; set; }
		public BetMemberStatus MemberStatus { get; set; }
	}
}
