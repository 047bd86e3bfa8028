namespace NorneRix.DataObjects
{
	/// <summary>
	/// A video or text posted in answer to a bet (attempt, pay up or victory).
	/// </summary>
	public class BetResponse : IdentityDataObject
	{
		public string BetId { get; set; }
		public string CustomerId { get; set; }
		public CustomerLight Customer { get; set; }
		public Content Content { get; set; }
		public BetResponseLabel Label { get; set; }
		public bool HasWon { get; set; }
		public Hits Hits { get; set; }
		public BetResponseEdgeData EdgeData { get; set; }
	}

	/// <summary>
	/// The signed-in customer's relation to one bet response.
	/// </summary>
	public class BetResponseEdgeData
	{
		public bool HasLiked { get; set; }
		public int PostsCount { get; set; }
	}
}
