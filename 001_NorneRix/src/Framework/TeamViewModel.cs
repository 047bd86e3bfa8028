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
		/// <summary>
		/// Starts with the customers of the team's members, one per customer.
		/// </summary>
		public TeamViewModel(BetTeam team)
		{
			Team = team;
			foreach (var member in team.Members.Where(m => m.Customer != null))
			{
				if (!Customers.Any(c => c.Id == member.Customer.Id))
					Customers.Add(new CustomerViewModel(member.Customer));
			}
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
