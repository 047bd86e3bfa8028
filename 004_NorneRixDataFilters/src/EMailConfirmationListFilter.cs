/*
 * Holds the customer id for listing email confirmations.
 */
namespace NorneRix.DataFilters
{
    public class EMailConfirmationListFilter : SuperListFilter
    {
        public string CustomerId { get; set; }
    }
}
