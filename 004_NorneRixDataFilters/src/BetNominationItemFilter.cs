/*
 * Holds a bet id and a customer id that name one bet nomination.
 */
namespace NorneRix.DataFilters
{
    public class BetNominationItemFilter : SuperFilter
    {
        public string BetId { get; set; }
        public string CustomerId { get; set; }
    }
}
