namespace NorneRix.DataObjects
{
	/// <summary>
	/// One entry of the news feed: the bet it shows and why it is shown.
	/// </summary>
	public class NewsFeedStory : IdentityDataObject
	{
		public string BetId { get; set; }
		public Bet Bet { get; set; }
		public bool IsSponsored { get; set; }
		public bool IsTrending { get; set; }
	}
}
