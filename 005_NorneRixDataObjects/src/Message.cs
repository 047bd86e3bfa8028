namespace NorneRix.DataObjects
{
	/// <summary>
	/// A message in a message thread.
	/// </summary>
	public class Message : IdentityDataObject
	{
		public string ThreadId { get; set; }
		public string CustomerId { get; set; }
		public CustomerLight Customer { get; set; }
		public Content Content { get; set; }
	}
}
