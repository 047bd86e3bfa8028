/*
 * Holds a bet id and a nullable notification type for one bet push notification.
 */
using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    public class BetPushNotificationItemFilter : SuperFilter
    {
        public string BetId { get; set; }
        public BetPushNotificationType? Type { get; set; }
    }
}
