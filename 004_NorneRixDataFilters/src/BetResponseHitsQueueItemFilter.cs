/*
 * Adds a bet response id to the Id inherited from the queue item filter.
 */
namespace NorneRix.DataFilters
{
    public class BetResponseHitsQueueItemFilter : QueueItemFilter
    {
        public string BetResponseId { get; set; }
    }
}
