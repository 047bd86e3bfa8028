/*
 * Base for bet-related list filters, adding BetId and CustomerId to the inherited CreatedAfter and
 * UpdatedAfter dates.
 */
namespace NorneRix.DataFilters
{
    public class BetInteractionListFilter : SuperListFilter
    {
        public string BetId { get; set; }
        public string CustomerId { get; set; }
    }
}
