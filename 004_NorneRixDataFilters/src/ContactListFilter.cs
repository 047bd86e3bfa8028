/*
 * Holds sets of phones, emails and Facebook ids for listing contacts; each set may be null.
 */
using System.Collections.Generic;

namespace NorneRix.DataFilters
{
    public class ContactListFilter : SuperListFilter
    {
        public IEnumerable<string> Phones { get; set; }
        public IEnumerable<string> Emails { get; set; }
        public IEnumerable<string> FacebookIds { get; set; }
    }
}
