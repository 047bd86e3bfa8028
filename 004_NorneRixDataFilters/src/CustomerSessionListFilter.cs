/*
 * Holds customer id, IP and criteria strings for listing customer sessions.
 */
namespace NorneRix.DataFilters
{
    public class CustomerSessionListFilter : SuperListFilter
    {
        public string CustomerId { get; set; }
        public string Ip { get; set; }
        public string Criteria { get; set; }
    }

}
