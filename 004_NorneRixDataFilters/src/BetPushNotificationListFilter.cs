/*
 * Holds notification statuses and a customer id for listing bet push notifications.
 */
using System.Collections.Generic;
using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    public class BetPushNotificationListFilter : SuperListFilter
    {
        public IEnumerable<BetPushNotificationStatus> Statuses { get; set; }
        public string CustomerId { get; set; }
    }
}
