using System.Collections.Generic;

namespace NorneRix.DataObjects
{
	/// <summary>
	/// A contact who may be invited, with all the phone numbers and e-mail addresses known for
	/// them.
	/// </summary>
	public class Invitee
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string FacebookId { get; set; }
		public List<PhoneInfo> Phones { get; set; }
		public List<string> Emails { get; set; }

		/// <summary>
		/// Both lists start empty so callers can add without a null check.
		/// </summary>
		public Invitee()
		{
			Phones = new List<PhoneInfo>();
			Emails = new List<string>();
		}
	}
}
