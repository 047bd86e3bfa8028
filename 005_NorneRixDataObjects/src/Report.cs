namespace NorneRix.DataObjects
{
	/// <summary>
	/// A customer's report of offending content.
	/// </summary>
	public class Report : IdentityDataObject
	{
		public string CustomerId { get; set; }
		public string ResponseId { get; set; }
		public string Description { get; set; }
	}
}
