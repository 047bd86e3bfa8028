namespace NorneRix.Framework
{
	/// <summary>
	/// The device location, as AppMain keeps it.
	/// </summary>
	public class LocationData
	{
	}
}
