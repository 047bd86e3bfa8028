namespace NorneRix.DataObjects
{
	/// <summary>
	/// A customer's vote on a bet or a bet response.
	/// </summary>
	public class BetVoteUp : IdentityDataObject
	{
	}
}
