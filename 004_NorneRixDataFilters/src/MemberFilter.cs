/*
 * Holds the member conditions used by BetListFilter.WithMember; IsEmpty reports that none is set,
 * and it also requires SuperFilter's result, which is true unless overridden.
 */
using System.Collections.Generic;
using System.Linq;
using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    public class MemberFilter : SuperFilter
    {
        public string CustomerId { get; set; }
        public bool? IsBetMaker { get; set; }
        public IEnumerable<BetMemberStatus> Statuses { get; set; }
        public IEnumerable<BetNotificationStatus> NotificationStatuses { get; set; }
        public bool? HasPostedResponse { get; set; }

        /// <summary>
        /// True only if every condition is unset. Example: Statuses as an empty array and a
        /// CustomerId of " " still give true, while IsBetMaker = false gives false.
        /// </summary>
        public override bool IsEmpty()
        {
            return base.IsEmpty()
                        && string.IsNullOrWhiteSpace(CustomerId)
                        && !IsBetMaker.HasValue
                        && (Statuses == null || !Statuses.Any())
                        && (NotificationStatuses == null || !NotificationStatuses.Any())
                        && !HasPostedResponse.HasValue;
        }
    }
}
