using System;
using System.Collections.Generic;
using System.Linq;

using NorneRix.DataObjects;

namespace NorneRix.Framework
{
	/// <summary>
	/// Derived flags and text about a bet: sort dates, open or closed state, the current user's
	/// team and votes, and the ending status text.
	/// </summary>
	public class BetHelperVM : AbstractBetVM
	{
		public BetHelperVM(BetVM betVM) : base(betVM)
		{
			// we have to call this from utilities because it relies on exit before it can be run
			//	-have to have it here because it needs to run on a bet change (constructor only runsonce)
			RefreshOnBet();
		}


		public override void RefreshOnBet()
		{
		}


		public DateTime SortDateTime
		{
			get
			{
				// Sort date takes the close time first, then the expiry time, then the creation
				// time, and is converted from UTC to local time.
				DateTime utc, local;
				if (betVM.Bet.Closed.HasValue)
				{
					utc = betVM.Bet.Closed.Value;

				}
				else if (betVM.Bet.Expires.HasValue)
				{
					utc = betVM.Bet.Expires.Value;
				}
				else
				{
					utc = betVM.Bet.Created;
				}
				local = utc.ToLocalTime();
				return local;
			}
		}

		public static string StortByBackendRequest
		{
			get;
		} = "Created DESC";
		public DateTime SortByDateTime
		{
			get
			{
				// Paging relies on bets being ordered by creation date, matching the request sort
				// order above.
				return betVM.Bet.Created; //bets should be sorted by creation date ALWAYS (coming from backend) because it helps the pagination
			}
		}

		public bool IsBetOpen
		{
			get
			{
				return !betVM.Bet.Closed.HasValue;
			}
		}

		public bool IsBetClosed
		{
			get
			{
				return !IsBetOpen;
			}
		}

		/// <summary>
		/// Always false while the bet is open. Once closed it is true when the original bet maker
		/// is still a member of the bet-maker team.
		/// </summary>
		public bool DidBetMakerWin
		{
			get
			{
				if (IsBetOpen) return false;
				var betMakerId = betVM.Bet.CustomerId;
				// take all creators of the bet (includes the bet maker)
				var creators = betVM.TeamManagement.BetMakerTeam.Customers;
				// see if the original bet maker is in that list
				if (creators.FirstOrDefault(b => b.Customer.Id.Equals(betMakerId)) != null) return true;
				return false;
			}
		}

		public bool IsUserBetCreator
		{
			get
			{
				return betVM.Bet.CustomerId.Equals(AppMain.Customer.Id);
			}
		}

		public bool IsUserOnTeamBetMaker
		{
			get
			{
				return IsUserOnTeam(BetTeamSide.BetMaker);
			}
		}

		public bool IsUserOnTeamOpponent
		{
			get
			{
				return IsUserOnTeam(BetTeamSide.Opponent);
			}
		}

		public bool IsUserOnTeamAudience
		{
			get
			{
				return IsUserOnTeam(BetTeamSide.Audience);
			}
		}

		public bool IsUserOnTeamWon
		{
			get
			{
				return IsUserOnTeam(BetTeamStatus.Won);
			}
		}

		public bool IsUserOnTeamLost
		{
			get
			{
				return IsUserOnTeam(BetTeamStatus.Lost);
			}
		}

		bool IsUserOnTeam(BetTeamSide teamSide)
		{
			// priority goes to the specific edgedata - if it isnt defined then go through each team to see if it contains the user
			if (betVM.Bet.EdgeData.Team != null) 
				return betVM.Bet.EdgeData.Team.Side == teamSide;
			var team = betVM.Bet.GetTeamBySide(teamSide);
			if (team == null) return false;
			foreach (var member in team.Members)
			{
				if (member.CustomerId != null && member.CustomerId.Equals(AppMain.Customer.Id)) return true;
			}
			return false;
		}


		public bool IsUserOnTeam(BetTeamStatus teamStatus)
		{
			var team = betVM.Bet.GetTeamByStatus(teamStatus);
			if (team == null) return false;
			foreach (var member in team.Members)
			{
				if (member.CustomerId != null && member.CustomerId.Equals(AppMain.Customer.Id)) return true;
			}
			return false;
		}



		/// <summary>
		/// Gets the member.
		/// </summary>
		/// <param name="customerVM">The customer vm.</param>
		/// <returns>A member found on the tea, or null</returns>
		public BetMember GetMember(CustomerViewModel customerVM)
		{
			var tempMember = betVM.TeamManagement.BetMakerTeam.GetMember(customerVM);
			if (tempMember == null) tempMember = betVM.TeamManagement.OpponentTeam.GetMember(customerVM);
			if (tempMember == null) tempMember = betVM.TeamManagement.AudienceTeam.GetMember(customerVM);
			return tempMember;
		}



		#region Votes

		public bool DidUserVoteForBetMaker { get { return betVM.Bet.EdgeData.HasVotedUp; } }
		public bool DidUserVoteAgainstBetMaker { get { return betVM.Bet.EdgeData.HasVotedDown; } }
		public bool DidUserVote { get { return DidUserVoteForBetMaker || DidUserVoteAgainstBetMaker; } }
		public int TotalUsersVotedForBetMaker { get { return (int)betVM.Bet.Hits.VotesUp; } }
		public int TotalUsersVotedAgainstBetMaker { get { return (int)betVM.Bet.Hits.VotesDown; } }
		public int TotalUsersVoted { get { return TotalUsersVotedAgainstBetMaker + TotalUsersVotedForBetMaker; } }
		#endregion


		public bool CreatorIsVerified { get { return betVM.Bet.Customer.Verified; } }
		public bool IsUserFollowing { get { return betVM.Bet.EdgeData.HasFollowed; } }


		public bool IsUserInInvitededState { get { return betVM.Bet.EdgeData?.Team?.MemberStatus == BetMemberStatus.Pending; } }
		public bool IsUserInJoinedState
		{
			get
			{
				return IsUserOnTeamOpponent && betVM.Bet.EdgeData?.Team?.MemberStatus == BetMemberStatus.Confirmed;
			}
		}
		public bool IsUserInDeniedState { get { return betVM.Bet.EdgeData?.Team?.MemberStatus == BetMemberStatus.Denied; } }



		public bool HasRules { get { return !string.IsNullOrWhiteSpace(betVM.Helpers.RulesUrl); } }
		public string RulesUrl => betVM.Bet.Rules;

		/// <summary>
		/// Closed bets show the winner state, bets with no expiry show nothing, and expired bets
		/// show a winner prompt or Ended.
		/// </summary>
		public string EndingText
		{
			get
			{
				var endsTime = betVM.Bet.Expires.GetValueOrDefault();
				var nowTime = DateTime.UtcNow;
				if (betVM.Helpers.IsBetClosed)
				{
					if (betVM.Bet.Status == BetStatus.Closed) return "Ended";
					if (IsUserBetCreator) return "Select Winner";
					return "Winner Pending";
				}
				if (!betVM.Bet.Expires.HasValue) return string.Empty; // no expiration so it doesn't end - or its closed 

				if (endsTime.CompareTo(nowTime) <= 0)
				{
					// this means the bet is over and the winner has not been selected yet so betmaker must select the winner - after the bet is over the states switch in the backend
					if (IsUserBetCreator && !DidBetMakerWin) return "Select Winner";
					if ((!IsUserBetCreator) && !DidBetMakerWin) return "Winner Pending";
					return "Ended";
				}

				var remainingTimespan = endsTime.Subtract(nowTime);
				// Only whole days are counted, and only more than one day shows a count; 1 day 20
				// hours reads "Ending today".
				if (remainingTimespan.Days > 1) return string.Format("Ending in {0} days", remainingTimespan.Days);
				return string.Format("Ending today");
			}
		}
	}
}
