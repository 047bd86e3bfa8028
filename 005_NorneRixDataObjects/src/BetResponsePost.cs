namespace NorneRix.DataObjects
{
	/// <summary>
	/// A comment posted on a bet response.
	/// </summary>
	public class BetResponsePost : BetPost
	{
		public string BetResponseId { get; set; }
	}
}
