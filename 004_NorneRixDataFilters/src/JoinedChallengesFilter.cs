using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    /// <summary>
    /// The bets of others that the customer has joined.
    /// </summary>
    public class JoinedChallengesFilter : BetListFilter
    {
        public JoinedChallengesFilter(CustomerLight customer)
        {
            WithMember = new MemberFilter
            {
                CustomerId = customer.Id,
                IsBetMaker = false,
                Statuses = new[] { BetMemberStatus.Confirmed }
            };
        }
    }
}
