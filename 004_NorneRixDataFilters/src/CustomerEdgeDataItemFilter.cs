/*
 * Holds a customer id and a target customer id that name one customer edge item.
 */
namespace NorneRix.DataFilters
{
    public class CustomerEdgeDataItemFilter : SuperFilter
    {
        public string CustomerId { get; set; }
        public string TargetCustomerId { get; set; }
    }
}
