/*
 * Holds a single bet id or a set of bet ids for listing nominations.
 */
using System.Collections.Generic;

namespace NorneRix.DataFilters
{
    public class BetNominationListFilter : SuperListFilter
    {
        public string BetId { get; set; }
        public IEnumerable<string> BetIds { get; set; }
    }
}
