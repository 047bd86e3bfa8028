/*
 * Holds counts of customers, bets, posts, likes, responses, teams and up and down votes, tagged by
 * Type as Daily, Monthly or Year.
 */
namespace NorneRix.DataObjects
{
	public class ApplicationStats : IdentityDataObject
	{
		public ApplicationStatsType Type { get; set; }

		public long Customers { get; set; }

		public long Bets { get; set; }

		public long Posts { get; set; }

		public long Likes { get; set; }

		public long Responses { get; set; }

		public long Teams { get; set; }
        public long VoteUps { get; set; }
        public long VoteDowns { get; set; }
    }
}
