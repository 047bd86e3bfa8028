/*
 * Holds a bet response id and a customer id for one bet response edge item.
 */
namespace NorneRix.DataFilters
{
    public class BetResponseEdgeDataItemFilter : SuperFilter
    {
        public string BetResponseId { get; set; }
        public string CustomerId { get; set; }
    }
}
