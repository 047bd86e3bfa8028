/*
 * Adds nullable member flags and a set of member statuses to the BetId and CustomerId inherited
 * from the bet interaction filter; a null flag stays unset.
 */
using System.Collections.Generic;
using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    public class BetEdgeDataListFilter : BetInteractionListFilter
    {
        public bool? IsMember { get; set; }
        public bool? IsBetMaker { get; set; }
        public IEnumerable<BetMemberStatus> MemberStatuses { get; set; }
        public bool? HasPostedResponse { get; set; }
        public bool? HasBeenNominated { get; set; }
    }
}
