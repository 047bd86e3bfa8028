/*
 * Holds a set of queue ids and an optional UpdatedBefore time for listing queue entries.
 */
using System;
using System.Collections.Generic;

namespace NorneRix.DataFilters
{
    public class QueueListFilter : SuperListFilter
    {
        public IEnumerable<string> Ids { get; set; }
        public DateTime? UpdatedBefore { get; set; }
    }
}
