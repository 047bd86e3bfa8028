/*
 * Holds bet response ids, an optional count and an optional CreatedBefore time for listing
 * impressions.
 */
using System;
using System.Collections.Generic;

namespace NorneRix.DataFilters
{
    public class BetResponseImpressionListFilter : SuperListFilter
    {
        public IEnumerable<string> BetResponseIds { get; set; }
        public int? Count { get; set; }
        public DateTime? CreatedBefore { get; set; }
    }
}
