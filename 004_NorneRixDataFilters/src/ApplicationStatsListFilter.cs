/*
 * Holds sets of application ids and stats types for listing application stats; either set may be
 * left null.
 */
using System.Collections.Generic;
using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    public class ApplicationStatsListFilter : SuperListFilter
    {
        public IEnumerable<string> ApplicationIds { get; set; }
        public IEnumerable<ApplicationStatsType> Types { get; set; }
    }
}
