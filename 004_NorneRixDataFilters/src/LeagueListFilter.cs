/*
 * Holds three nullable league flags for bets, feed and scores; a null flag stays unset.
 */
namespace NorneRix.DataFilters
{
    public class LeagueListFilter : SuperListFilter
    {
        public bool? BetEnabled { get; set; }
        public bool? FeedEnabled { get; set; }
        public bool? ScoresEnabled { get; set; }
    }
}
