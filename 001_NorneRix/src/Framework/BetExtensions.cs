/*
 * Extension methods on Bet that read its teams by side, status or member. They build display text
 * for invites, prizes, results and opponent names, count members and prizes across the two
 * competing teams, and close a bet. Most lookups go through the bet's GetTeamBySide, GetTeam,
 * GetTeamByStatus and GetOpponent helpers, and treat a missing team or list as zero, empty or
 * null. Close and ContainsCustomer expect the teams and member lists to be present. GetInviteCopy
 * builds on GetPrizeString, and GetResultCopy builds on GetCustomerTeamStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.App;

namespace NorneRix.Framework
{
	public static class BetExtensions
	{
		/// <summary>
		/// Returns null when GetMember finds no member for the bet's CustomerId. Otherwise it
		/// builds one invite sentence, whose prize part is empty when the bet maker's team has no
		/// usable first prize.
		/// </summary>
		public static string GetInviteCopy (this Bet bet)
		{
			var customer = bet.GetMember (bet.CustomerId);
			if (customer == null) {
				return null;
			}

			var builder = new StringBuilder ();
			builder.AppendFormat ("{0} challenges you to {1} for {2} on Youbetme.", customer.Customer.Name, bet.Title.Text, GetPrizeString (bet));
			builder.AppendFormat (" Download here {0} and see what your friends are up to.", AppSettings.BitlyLink);
			return builder.ToString ();
		}

		/// <summary>
		/// Only the bet maker's first prize counts, and only when its text is not blank. Every
		/// other case yields an empty string, never null.
		/// </summary>
		public static string GetPrizeString (this Bet bet)
		{
			var teamBetMaker = bet.GetTeamBySide (BetTeamSide.BetMaker);
			var prizes = string.Empty;
			if (teamBetMaker != null && teamBetMaker.Prizes != null && teamBetMaker.Prizes.Count > 0
				&& !string.IsNullOrWhiteSpace (teamBetMaker.Prizes [0].Text)) {
				prizes = teamBetMaker.Prizes [0].Text;
			}

			return prizes;
		}

		/// <summary>
		/// Returns the size of the larger of the two competing teams, counting a missing team or
		/// member list as zero. For 3 bet-maker members and 1 opponent it returns 3.
		/// </summary>
		public static int GetMembersMaxCount (this Bet bet)
		{
			var betMakerTeam = bet.GetTeamBySide (BetTeamSide.BetMaker);
			var opponentsTeam = bet.GetTeamBySide (BetTeamSide.Opponent);

			var betMakerTeamCount = betMakerTeam != null && betMakerTeam.Members != null ? betMakerTeam.Members.Count : 0;
			var opponentsTeamCount = opponentsTeam != null && opponentsTeam.Members != null ? opponentsTeam.Members.Count : 0;

			return Math.Max (betMakerTeamCount, opponentsTeamCount);
		}

		/// <summary>
		/// Applies the same rule as GetMembersMaxCount to the prize lists.
		/// </summary>
		public static int GetPrizesMaxCount (this Bet bet)
		{
			var betMakerTeam = bet.GetTeamBySide (BetTeamSide.BetMaker);
			var opponentsTeam = bet.GetTeamBySide (BetTeamSide.Opponent);


			var betMakerTeamCount = betMakerTeam != null && betMakerTeam.Prizes != null ? betMakerTeam.Prizes.Count : 0;
			var opponentsTeamCount = opponentsTeam != null && opponentsTeam.Prizes != null ? opponentsTeam.Prizes.Count : 0;

			return Math.Max (betMakerTeamCount, opponentsTeamCount);
		}

		/// <summary>
		/// True only when both the bet maker's team and the opponent's team have at least one
		/// prize. The prize texts are not compared.
		/// </summary>
		public static bool PrizesAreDifferent (this Bet bet)
		{
			var betMakerTeam = bet.GetTeamBySide (BetTeamSide.BetMaker);
			var opponentsTeam = bet.GetTeamBySide (BetTeamSide.Opponent);


			var betMakerTeamCount = betMakerTeam != null && betMakerTeam.Prizes != null && betMakerTeam.Prizes.Count > 0;
			var opponentsTeamCount = opponentsTeam != null && opponentsTeam.Prizes != null && opponentsTeam.Prizes.Count > 0;

			return betMakerTeamCount && opponentsTeamCount;
		}

		[Obsolete("use BetVM.CreateBet.VisibilityString")]
		public static string GetVisibilityString (this Bet bet)
		{
			return bet.Privacy == BetPrivacy.All ? "Public" : "Private";
		}

		[Obsolete("use BetVM.CreateBet.AlternativeVisibilityString")]
		public static string GetAlternativeVisibilityString (this Bet bet)
		{
			// Returns the label that ChangeVisibility would switch the bet to.
			return bet.Privacy != BetPrivacy.All ? "Public" : "Private";
		}

		[Obsolete("use BetVM.CreateBet..ToggleVisibility")]
		public static void ChangeVisibility (this Bet bet)
		{
			// Toggles between All and Private; any other privacy value becomes All.
			bet.Privacy = (bet.Privacy == BetPrivacy.All 
				? BetPrivacy.Private 
				: BetPrivacy.All);
		}

		public static BetTeamSide GetMemberTeamSide (this Bet bet, string customerId)
		{
			var betTeam = bet.GetTeam (customerId);
			return betTeam != null ? betTeam.Side : BetTeamSide.NotAssigned;
		}

		public static BetTeamSide GetCustomerTeamSide (this Bet bet, string customerId)
		{
			var betTeam = bet.GetTeam (customerId);

			if (betTeam == null) {
				return BetTeamSide.NotAssigned;
			}

			return betTeam.Side;
		}

		/// <summary>
		/// A customer who is on no team counts as None.
		/// </summary>
		public static BetTeamStatus GetCustomerTeamStatus (this Bet bet, string customerId)
		{
			var betTeam = bet.GetTeam (customerId);

			if (betTeam == null) {
				return BetTeamStatus.None;
			}

			return betTeam.Status;
		}

		public static void Close (this Bet bet, BetTeamSide winnerSide)
		{
			// Both sides' teams must exist. Any winner other than BetMaker makes BetMaker the
			// losing side.
			bet.Status = BetStatus.Closed;
			var betTeamSideLoser = (winnerSide == BetTeamSide.BetMaker ? BetTeamSide.Opponent : BetTeamSide.BetMaker);
			bet.GetTeamBySide (winnerSide).Status = BetTeamStatus.Won;
			bet.GetTeamBySide (betTeamSideLoser).Status = BetTeamStatus.Lost;
		}

		public static List<Content> GetWinnerPrizes (this Bet bet)
		{
			// Prefers the winning team's prizes when that list is non-empty. Otherwise it returns
			// the losing team's list, which may itself be null or empty. It returns null when no
			// team is marked Lost and the Won team has no prizes.
			var betTeam = bet.GetTeamByStatus (BetTeamStatus.Won);

			if (betTeam != null && betTeam.Prizes != null && betTeam.Prizes.Count > 0) {
				return betTeam.Prizes;
			}

			betTeam = bet.GetTeamByStatus (BetTeamStatus.Lost);
			if (betTeam != null) {
				return betTeam.Prizes;
			}

			return null;
		}

		public static string GetLiveDurationd (this Bet bet)
		{
			// Returns null when there is no expiry. DurationFromNow also yields null once the
			// expiry is no longer in the future.
			if (!bet.Expires.HasValue) {
				return null;
			}

			return bet.Expires.Value.DurationFromNow();
		}

		/// <summary>
		/// Any status other than Won reads as "lost", including no team at all.
		/// </summary>
		public static string GetResultCopy (this Bet bet, string customerId)
		{
			StringBuilder builder = new StringBuilder ();

			builder.AppendFormat("You {0}", bet.GetCustomerTeamStatus(customerId) == BetTeamStatus.Won ? "won" : "lost");

			if (bet.Closed.HasValue) {
				// The closing time is converted to local time and shown with the current culture's
				// short date pattern.
				builder.AppendFormat(" on {0}", bet.Closed.Value.ToLocalTime().ToString("d"));
			}

			return builder.ToString();
		}

		public static bool ContainsCustomer (this Bet bet, CustomerLight customer)
		{
			// Searches every member of every team. Matching is by Id, or by first and last name
			// when both Ids are empty.
			return bet.Teams.FirstOrDefault (x => x.Members.FirstOrDefault (y => customer.IsEqualToCustomer (y.Customer)) != null) != null;
		}

		public static string GetOpponentsName (this Bet bet, string customerId, bool firstLetterIsUpperCase)
		{
			var opponent = bet.GetOpponent (customerId);

			if (opponent == null || opponent.Members == null) {
				return string.Empty;
			}

			// A single opponent is shown by short name. Several opponents read as "Your
			// opponents", with the case of the first letter chosen by the caller.
			return opponent.Members.Count == 1 ? opponent.Members [0].Customer.GetShortName () : string.Format ("{0}our opponents", firstLetterIsUpperCase ? "Y" : "y");
		}

		public static string GetOpponentsAction (this Bet bet, string customerId, string action)
		{
			var opponent = bet.GetOpponent (customerId);

			if (opponent == null || opponent.Members == null) {
				return string.Empty;
			}
			// Makes the verb agree with the opponent count: "accept" becomes "accepts" for one
			// opponent and stays "accept" for several.
			return opponent.Members.Count == 1 ? action + "s" : action;
		}
	}
}
