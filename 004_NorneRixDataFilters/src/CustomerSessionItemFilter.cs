/*
 * Holds a customer id and an IP string for selecting one customer session.
 */
namespace NorneRix.DataFilters
{
    public class CustomerSessionItemFilter : SuperFilter
    {
        public string CustomerId { get; set; }
        public string Ip { get; set; }
    }
}
