/*
 * Holds the bet response id of one impression item.
 */
namespace NorneRix.DataFilters
{
    public class BetResponseImpressionItemFilter : SuperFilter
    {
        public string BetResponseId { get; set; }
    }
}
