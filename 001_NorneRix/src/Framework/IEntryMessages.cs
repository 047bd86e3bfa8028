namespace NorneRix.Framework
{
	/// <summary>
	/// The sender type of the MessagingCenter messages an entry's keyboard action sends ("Email",
	/// "Password").
	/// </summary>
	public interface IEntryMessages
	{
	}
}
