/*
 * Holds customer edge list criteria: a customer id, a List of target customer ids, follower and
 * friendship status sets that each come in a plain and a Target-prefixed form, and a criteria
 * string.
 */
using System.Collections.Generic;
using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    public class CustomerEdgeDataListFilter : SuperListFilter
    {
        public string CustomerId { get; set; }
        public List<string> TargetCustomerIds { get; set; }
        public IEnumerable<FollowerStatus> FollowerStatuses { get; set; }
        public IEnumerable<FollowerStatus> TargetFollowerStatuses { get; set; }
        public IEnumerable<FriendshipStatus> FriendshipStatuses { get; set; }
        public IEnumerable<FriendshipStatus> TargetFriendshipStatuses { get; set; }
        public string Criteria { get; set; }
    }
}
