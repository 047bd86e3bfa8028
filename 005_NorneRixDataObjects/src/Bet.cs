using System;
using System.Collections.Generic;
using System.Linq;

namespace NorneRix.DataObjects
{
	/// <summary>
	/// A bet (challenge): its content, its teams of members, the responses posted to it, and the
	/// signed-in customer's edge data and the hit counts that the server adds on request.
	/// </summary>
	public class Bet : IdentityDataObject
	{
		public string CustomerId { get; set; }
		public CustomerLight Customer { get; set; }
		public string ApplicationId { get; set; }
		public Content Title { get; set; }
		public Content Terms { get; set; }
		public string Rules { get; set; }
		public string[] HashTags { get; set; }
		public BetType Type { get; set; }
		public BetStatus Status { get; set; }
		public BetPrivacy Privacy { get; set; }
		public BetTeamFamily TeamFamily { get; set; }
		public bool IsMultiSideTeam { get; set; }
		public bool AutoExpiry { get; set; }
		public DateTime? Expires { get; set; }
		public DateTime? Closed { get; set; }
		public DateTime LastUserChange { get; set; }
		public int MaxAttempts { get; set; }
		public bool IsFirstBet { get; set; }
		public List<BetTeam> Teams { get; set; }
		public List<BetResponse> Responses { get; set; }
		public BetResponse WinnerResponse { get; set; }
		public BetEdgeData EdgeData { get; set; }
		public BetHits Hits { get; set; }

		/// <summary>
		/// Both lists start empty so callers can add without a null check.
		/// </summary>
		public Bet()
		{
			Teams = new List<BetTeam>();
			Responses = new List<BetResponse>();
		}

		/// <summary>
		/// The first member with this customer id on any team, or null.
		/// </summary>
		public BetMember GetMember(string customerId)
		{
			return Teams.Where(t => t.Members != null)
				.SelectMany(t => t.Members)
				.FirstOrDefault(m => m.CustomerId == customerId);
		}

		/// <summary>
		/// The first team that has a member with this customer id, or null.
		/// </summary>
		public BetTeam GetTeam(string customerId)
		{
			return Teams.FirstOrDefault(t => t.Members != null && t.Members.Any(m => m.CustomerId == customerId));
		}

		public BetTeam GetTeamBySide(BetTeamSide side)
		{
			return Teams.FirstOrDefault(t => t.Side == side);
		}

		public BetTeam GetTeamByStatus(BetTeamStatus status)
		{
			return Teams.FirstOrDefault(t => t.Status == status);
		}

		/// <summary>
		/// The team facing the customer's team: the opponents for the bet maker's team and the
		/// bet maker's team for the opponents. Null when the customer is on neither side.
		/// </summary>
		public BetTeam GetOpponent(string customerId)
		{
			var team = GetTeam(customerId);
			if (team == null)
			{
				return null;
			}

			switch (team.Side)
			{
				case BetTeamSide.BetMaker:
					return GetTeamBySide(BetTeamSide.Opponent);
				case BetTeamSide.Opponent:
					return GetTeamBySide(BetTeamSide.BetMaker);
				default:
					return null;
			}
		}
	}
}
