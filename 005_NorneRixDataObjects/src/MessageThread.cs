using System.Collections.Generic;

namespace NorneRix.DataObjects
{
	/// <summary>
	/// A thread of messages between customers.
	/// </summary>
	public class MessageThread : IdentityDataObject
	{
		/// <summary>
		/// The customers taking part, the sender first.
		/// </summary>
		public List<string> CustomerIds { get; set; }
	}
}
