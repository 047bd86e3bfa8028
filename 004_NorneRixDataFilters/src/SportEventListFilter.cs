/*
 * Holds sport event list criteria: a league id, nullable live and odds flags, a start date window,
 * home and away rotation numbers, a nullable Limit and an optional sort.
 */
using System;

namespace NorneRix.DataFilters
{
    public class SportEventListFilter : SuperListFilter
    {
        public string LeagueId { get; set; }
        public bool? IsLiveEvent { get; set; }
        public bool? WithOdds { get; set; }
        public DateTime? MinGameDate { get; set; }
        public int? HomeRotation { get; set; }
        public int? AwayRotation { get; set; }
        /// <summary>
        /// Upper bound on the event start, the counterpart of MinGameDate.
        /// </summary>
        public DateTime? MaximumEventStartDateTime { get; set; }
        public int? Limit { get; set; }
        public SortType? Sort { get; set; }

        /// <summary>
        /// Nested sort choice with one member, StartDate; Sort stays null when no order is set.
        /// </summary>
        public enum SortType
        {
            StartDate
        }
    }
}
