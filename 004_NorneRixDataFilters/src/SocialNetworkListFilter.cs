/*
 * Holds profile ids and a customer id for listing social network entries.
 */
using System.Collections.Generic;

namespace NorneRix.DataFilters
{
    public class SocialNetworkListFilter : SuperListFilter
    {
        public IEnumerable<string> ProfileIds { get; set; }
        public string CustomerId { get; set; }
    }
}
