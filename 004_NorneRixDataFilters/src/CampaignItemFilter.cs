/*
 * Holds the bet id used to select a campaign item.
 */
namespace NorneRix.DataFilters
{
    public class CampaignItemFilter : SuperFilter
    {
        public string BetId { get; set; }
    }
}
