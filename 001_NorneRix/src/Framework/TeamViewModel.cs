using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NorneRix.DataObjects;

namespace NorneRix.Framework
{
	/// <summary>
	/// One side of a bet (bet maker, opponent or audience): its team and the customers on it.
	/// </summary>
	public class TeamViewModel
	{
		public TeamViewModel(BetTeam team)
		{
			Team = team;
		}

		public BetTeam Team { get; private set; }

		public ObservableCollection<CustomerViewModel> Customers { get; } = new ObservableCollection<CustomerViewModel>();

		public List<Content> Prizes
		{
			get { return Team.Prizes; }
		}

		/// <summary>
		/// The team's member for the customer, or null when the customer is not on the team.
		/// </summary>
		public BetMember GetMember(CustomerViewModel customer)
		{
			return Team.Members.FirstOrDefault(m => m.CustomerId == customer.Id);
		}
	}
}
