namespace NorneRix.DataObjects
{
	/// <summary>
	/// Statistics of one customer.
	/// </summary>
	public class CustomerStats : IdentityDataObject
	{
	}
}
