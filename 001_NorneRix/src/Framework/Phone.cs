using System;

namespace NorneRix.Framework
{
	/// <summary>
	/// One phone number of a contact.
	/// </summary>
	public class Phone
	{
		public Phone ()
		{
		}

		public PhoneType Type { get; set; }
		public string Label { get; set; }
		public string Number { get; set; }
	}
}
