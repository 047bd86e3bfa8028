/*
 * Adds a bet id to the Id inherited from the queue item filter.
 */
namespace NorneRix.DataFilters
{
    public class BetHitsQueueItemFilter : QueueItemFilter
    {
        public string BetId { get; set; }
    }
}
