/*
 * Holds an optional CreatedBefore time for listing video thumbnail failures.
 */
using System;

namespace NorneRix.DataFilters
{
    public class VideoThumbnailFailureListFilter : SuperListFilter
    {
        public DateTime? CreatedBefore { get; set; }
    }
}
