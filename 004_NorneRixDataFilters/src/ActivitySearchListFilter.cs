/*
 * Holds a customer id and a criteria string for an activity search list.
 */
namespace NorneRix.DataFilters
{
    public class ActivitySearchListFilter : SuperListFilter
    {
        public string CustomerId { get; set; }
        public string Criteria { get; set; }
    }
}
