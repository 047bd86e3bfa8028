namespace NorneRix.Framework
{
	public interface ITelephonyNetworkInfo
	{
		/// <summary>
		/// The ISO country code of the phone's network.
		/// </summary>
		string GetCountryCode();
	}
}
