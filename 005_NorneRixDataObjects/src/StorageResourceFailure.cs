namespace NorneRix.DataObjects
{
	/// <summary>
	/// A stored resource that failed to be processed.
	/// </summary>
	public class StorageResourceFailure : IdentityDataObject
	{
	}
}
