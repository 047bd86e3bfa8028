namespace NorneRix.DataObjects
{
	/// <summary>
	/// Hit counters of a bet response. The client counts new hits locally and sends them; the
	/// server returns the totals.
	/// </summary>
	public class Hits
	{
		public long Total { get; set; }
		public long Likes { get; set; }
		public long Posts { get; set; }
		public long Impressions { get; set; }
		public long AutoPlay { get; set; }
		public long PlayedToEnd { get; set; }
		public long Replayed { get; set; }
		public long Shares { get; set; }
	}
}
