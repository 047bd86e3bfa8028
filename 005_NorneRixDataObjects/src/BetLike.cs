namespace NorneRix.DataObjects
{
	/// <summary>
	/// A customer's like of a bet or a bet response.
	/// </summary>
	public class BetLike : IdentityDataObject
	{
	}
}
