/*
 * Holds an optional CreatedBefore time and a resource id for listing video failures.
 */
using System;

namespace NorneRix.DataFilters
{
    public class VideoFailureListFilter : SuperListFilter
    {
        public DateTime? CreatedBefore { get; set; }
        public string ResourceId { get; set; }
    }
}
