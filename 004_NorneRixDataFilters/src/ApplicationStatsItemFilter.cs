/*
 * Holds an optional creation time and a nullable stats type for selecting an application stats
 * item.
 */
using System;
using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    public class ApplicationStatsItemFilter : SuperFilter
    {
        public DateTime? Created { get; set; }
        public ApplicationStatsType? Type { get; set; }
    }
}
