/*
 * Holds the customer id whose message threads are listed.
 */
namespace NorneRix.DataFilters
{
    public class MessageThreadListFilter : SuperListFilter
    {
        public string CustomerId { get; set; }
    }
}
