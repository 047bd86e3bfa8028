/*
 * Holds a single criteria string for listing customers.
 */
namespace NorneRix.DataFilters
{
    public class CustomerListFilter : SuperListFilter
    {
        public string Criteria { get; set; }
    }
}
