using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    /// <summary>
    /// The bets the customer is invited to and has not answered yet.
    /// </summary>
    public class PendingChallengesFilter : BetListFilter
    {
        public PendingChallengesFilter(CustomerLight customer)
        {
            WithMember = new MemberFilter
            {
                CustomerId = customer.Id,
                IsBetMaker = false,
                Statuses = new[] { BetMemberStatus.Pending }
            };
        }
    }
}
