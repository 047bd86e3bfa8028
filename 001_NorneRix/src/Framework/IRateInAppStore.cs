namespace NorneRix.Framework
{
	/// <summary>
	/// Opens the app's page in the store.
	/// </summary>
	public interface IRateInAppStore
	{
		void RateApp();
	}
}
