namespace NorneRix.Framework
{
	/// <summary>
	/// An item of the challenge lists: a bet, a response or a video reply.
	/// </summary>
	public interface IChallangeContent
	{
	}
}
