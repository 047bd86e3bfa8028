namespace NorneRix.DataObjects
{
	/// <summary>
	/// Hit counters of a bet: the response counters plus views, responses and votes.
	/// </summary>
	public class BetHits : Hits
	{
		public long Views { get; set; }
		public long Responses { get; set; }
		public long VotesUp { get; set; }
		public long VotesDown { get; set; }
	}
}
