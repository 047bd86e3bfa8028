/*
 * Holds the customer id for one suggested customer item.
 */
namespace NorneRix.DataFilters
{
    public class SuggestedCustomerItemFilter : SuperFilter
    {
        public string CustomerId { get; set; }
    }
}
