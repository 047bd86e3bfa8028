using System;

namespace NorneRix.DataFilters
{
    /// <summary>
    /// Sport event filter; MinGameDate is a lower bound, and the rotation numbers are nullable so
    /// zero stays a real value.
    /// </summary>
    public class SportEventListFilter : SuperListFilter
    {
        public string LeagueId { get; set; }
        public bool? IsLiveEvent { get; set; }
        public bool? WithOdds { get; set; }
        public DateTime? MinGameDate { get; set; }
        public int? HomeRotation { get; set; }
        public int? AwayRotation { get; set; }
    }
}
