/*
 * Adds a criteria string and a set of ids to the inherited BetId and CustomerId.
 */
using System.Collections.Generic;

namespace NorneRix.DataFilters
{
    public class BetResponseListFilter : BetInteractionListFilter
    {
        public string Criteria { get; set; }
        public IEnumerable<string> Ids { get; set; } 
    }
}
