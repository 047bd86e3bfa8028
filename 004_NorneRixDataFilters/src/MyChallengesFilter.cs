using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    /// <summary>
    /// The bets the customer made.
    /// </summary>
    public class MyChallengesFilter : BetListFilter
    {
        public MyChallengesFilter(CustomerLight customer)
        {
            WithMember = new MemberFilter { CustomerId = customer.Id, IsBetMaker = true };
        }
    }
}
