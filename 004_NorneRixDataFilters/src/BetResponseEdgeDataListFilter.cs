/*
 * Holds one bet response id, a set of them and a customer id for listing bet response edge data.
 */
using System.Collections.Generic;

namespace NorneRix.DataFilters
{
    public class BetResponseEdgeDataListFilter : SuperListFilter
    {
        public string BetResponseId { get; set; }
        public IEnumerable<string> BetResponseIds { get; set; }
        public string CustomerId { get; set; }
    }
}
