namespace NorneRix.Framework
{
	public interface IDeviceGuidProvider
	{
		/// <summary>
		/// An id of this phone that stays the same across runs.
		/// </summary>
		string UniqueDeviceIdentifier { get; }
	}
}
