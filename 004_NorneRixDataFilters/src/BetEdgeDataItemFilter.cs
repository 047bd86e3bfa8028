/*
 * Holds a customer id and a bet id that identify one bet edge data item.
 */
namespace NorneRix.DataFilters
{
    public class BetEdgeDataItemFilter : SuperFilter
    {
        public string CustomerId { get; set; }
        public string BetId { get; set; }
    }
}
