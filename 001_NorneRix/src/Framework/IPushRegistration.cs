namespace NorneRix.Framework
{
	/// <summary>
	/// Asks the phone for push notifications.
	/// </summary>
	public interface IPushRegistration
	{
		void RegisterForPush();
	}
}
