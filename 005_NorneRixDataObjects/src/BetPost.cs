namespace NorneRix.DataObjects
{
	/// <summary>
	/// A comment posted on a bet.
	/// </summary>
	public class BetPost : IdentityDataObject
	{
		public string BetId { get; set; }
		public string CustomerId { get; set; }
		public CustomerLight Customer { get; set; }
		public Content Content { get; set; }
	}
}
