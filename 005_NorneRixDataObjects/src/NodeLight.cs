namespace NorneRix.DataObjects
{
	/// <summary>
	/// The server node that answered.
	/// </summary>
	public class NodeLight : IdentityDataObject
	{
	}
}
