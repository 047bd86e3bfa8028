/*
 * Data holder for one postal address: its type, a label, and unvalidated string fields for each
 * address part.
 */
using System;

namespace NorneRix.Framework
{
	public class Address
	{
		public Address ()
		{
		}

		public AddressType Type { get; set; }
		public string Label { get; set; }
		public string StreetAddress { get; set; }
		public string City { get; set; }
		public string Region { get; set; }
		public string Country { get; set; }
		public string PostalCode { get; set; }
	}
}
