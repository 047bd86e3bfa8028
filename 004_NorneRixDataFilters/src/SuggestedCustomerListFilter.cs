/*
 * Holds the customer ids to exclude from suggested customer lists.
 */
using System.Collections.Generic;
namespace NorneRix.DataFilters
{
    public class SuggestedCustomerListFilter : SuperListFilter
    {
        public IEnumerable<string> ExcludeCustomerIds { get; set; }
    }
}
