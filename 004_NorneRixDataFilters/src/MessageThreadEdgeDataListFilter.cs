/*
 * Holds a customer id, a NotEqualCustomerId value, and Lists of thread ids and bet response ids
 * for listing thread edge data.
 */
using System.Collections.Generic;

namespace NorneRix.DataFilters
{
    public class MessageThreadEdgeDataListFilter : SuperListFilter
    {
        public string CustomerId { get; set; }
        public string NotEqualCustomerId { get; set; }
        public List<string> MessageThreadIds { get; set; }
        public List<string> BetResponseIds { get; set; }
    }
}
