/*
 * Holds the customer id for one customer subscription item.
 */
namespace NorneRix.DataFilters
{
    public class SubscribeCustomerItemFilter : SuperFilter
    {
        public string CustomerId { get; set; }
    }
}
