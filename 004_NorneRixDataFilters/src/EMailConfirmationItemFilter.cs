/*
 * Holds a customer id and a code for selecting one email confirmation.
 */
namespace NorneRix.DataFilters
{
    public class EMailConfirmationItemFilter : SuperFilter
    {
        public string CustomerId { get; set; }
        public string Code { get; set; }
    }
}
