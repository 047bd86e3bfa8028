/*
 * Lists bets by types and statuses, with a nested MemberFilter for member conditions; the three
 * plain bool flags default to false when not set.
 */
using System.Collections.Generic;
using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    public class BetListFilter : SuperListFilter
    {
        public IEnumerable<BetType> Types { get; set; }
        public IEnumerable<BetStatus> Statuses { get; set; }
        public MemberFilter WithMember { get; set; }
        public bool OnlyPosted { get; set; }
        public bool OnlyAccepted { get; set; }
        public bool IncludePublic { get; set; }
    }
}
