/*
 * Holds one queue item id; the bet and bet response hit filters extend it with their own ids.
 */
namespace NorneRix.DataFilters
{
    public class QueueItemFilter : SuperFilter
    {
        public string Id { get; set; }
    }
}
