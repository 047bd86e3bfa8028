namespace NorneRix.DataObjects
{
	/// <summary>
	/// A thread of messages between customers.
	/// </summary>
	public class MessageThread : IdentityDataObject
	{
	}
}
