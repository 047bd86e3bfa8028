/*
 * View model that keeps three team view models (bet maker, opponent, audience) in step with the
 * Bet held by the shared BetVM. The constructor sets the teams through their setters, which fill
 * the bet maker's and opponent's customer lists from the bet's existing teams by side. Only after
 * that does it call RefreshOnBet, which replaces the bet's team list with the view models' Team
 * objects. GetTeam looks for a customer first among the loaded customer view models, then among
 * the bet's team members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorneRix.DataObjects;


namespace NorneRix.Framework
{
	public class TeamManagementVM : AbstractBetVM
	{
		TeamViewModel _betMakerTeam;
		TeamViewModel _opponentTeam;
		TeamViewModel _audienceTeam;

		public TeamManagementVM(BetVM betVM, TeamViewModel betMaker, TeamViewModel opponent, TeamViewModel audience): base(betVM)
		{
			BetMakerTeam = betMaker;

			OpponentTeam = opponent;

			AudienceTeam = audience;
				
			// This call must come after the setters, because they read the bet's original teams,
			// which this call replaces.
			RefreshOnBet();
		}

		public Bet Bet
		{
			get { return this.betVM.Bet; }
		}

		public override void RefreshOnBet()
		{
			// The teams are re-added in the order bet maker, opponent, audience, whatever the bet
			// held before.
			this.betVM.Bet.Teams.Clear();
			this.betVM.Bet.Teams.Add(BetMakerTeam.Team);
			this.betVM.Bet.Teams.Add(OpponentTeam.Team);
			this.betVM.Bet.Teams.Add(AudienceTeam.Team);
		}

		public TeamViewModel BetMakerTeam
		{
			get {
				return _betMakerTeam; 
			}

			protected set { 
				// Assigning the same instance again neither reloads customers nor raises a change.
				if (value == this.BetMakerTeam){
					return;
				}

				_betMakerTeam = value;
				LoadCustomers (_betMakerTeam, BetTeamSide.BetMaker, "BetMakerTeam");

				OnPropertyChanged ("BetMakerTeam");
			}
		}

		public TeamViewModel OpponentTeam
		{
			get { return _opponentTeam; }

			protected set { 
				if (value == this.OpponentTeam) {
					return;
				}
					
				_opponentTeam = value;
				LoadCustomers (_opponentTeam, BetTeamSide.Opponent, "OpponentTeam");

				OnPropertyChanged ("OpponentTeam");
			}
		}

		public TeamViewModel AudienceTeam
		{
			get { return _audienceTeam; }

			protected set { 
				if (value == this.AudienceTeam) {
					return;
				}

				// Unlike the other two teams, the audience's customers are not loaded from the bet
				// here.
				_audienceTeam = value;

				OnPropertyChanged ("AudienceTeam");
			}
		}

		/// <summary>
		/// The customers of all three teams: bet maker, opponent, audience.
		/// </summary>
		public IEnumerable<CustomerViewModel> MembersOfAllTeams
		{
			get { return BetMakerTeam.Customers.Concat(OpponentTeam.Customers).Concat(AudienceTeam.Customers); }
		}

		public TeamViewModel GetTeam(string customerId)
		{
			if (BetMakerTeam.Customers.FirstOrDefault (x => x.Id.Equals (customerId)) != null) {
				return BetMakerTeam;
			} else if (OpponentTeam.Customers.FirstOrDefault (x => x.Id.Equals (customerId)) != null) {
				return OpponentTeam;
			}else if (AudienceTeam.Customers.FirstOrDefault (x => x.Id.Equals (customerId)) != null) {
				return AudienceTeam;
			}

			// Fallback for customers not yet loaded. The team view model whose Team Id matches the
			// member's team gets its customer list filled.
			TeamViewModel tempVM = null;
			foreach (var bTeam in betVM.Bet.Teams) {
				var member = bTeam.Members.FirstOrDefault (x => x.CustomerId == customerId);
				if (member != null) {
					if (BetMakerTeam.Team.Id == bTeam.Id) {
						tempVM = BetMakerTeam; 
					} else if (OpponentTeam.Team.Id == bTeam.Id) {
						tempVM = OpponentTeam; 
					} else if (AudienceTeam.Team.Id == bTeam.Id) {
						tempVM = AudienceTeam; 
					}
				}

				if (tempVM != null) {
					LoadCustomers (tempVM, bTeam);
				}
			}

			return tempVM;
		}

		void LoadCustomers(TeamViewModel teamVM, BetTeamSide side, string propertyName = "")
		{
			if (betVM.Bet != null) {
				var team = this.betVM.Bet.GetTeamBySide (side);

				LoadCustomers (teamVM, team, propertyName);
			}
		}

		void LoadCustomers(TeamViewModel teamVM, BetTeam team, string propertyName = "")
		{
			// Any exception, such as one from a null team, is swallowed and leaves the list as
			// filled so far.
			try {
				var CustomerList = teamVM.Customers;

				// Fills only an empty list, so calls after the first load change nothing.
				if (teamVM != null && CustomerList.Count == 0) {
					
					
					foreach (var member in team.Members) {
						
						var customer = member.Customer;
						if (customer != null) {
							
							
							// Members that share a customer Id are added only once.
							var customerModel = CustomerList.FirstOrDefault (x => x.Customer.Id == customer.Id);
							if (customerModel == null) {
								teamVM.Customers.Add (new CustomerViewModel (customer));
							}
						}
					}

					// Only the setter path passes a property name; the load from GetTeam raises no
					// change.
					if (!string.IsNullOrWhiteSpace (propertyName)) {
						OnPropertyChanged (propertyName);
					}
				}
			} catch (Exception) {
			}
		}
	}
}
