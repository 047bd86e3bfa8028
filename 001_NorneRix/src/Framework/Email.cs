/*
 * Data holder for one email address, with its type and label.
 */
using System;

namespace NorneRix.Framework
{
	public class Email
	{
		public Email ()
		{
		}

		public EmailType Type { get; set; }
		public string Label { get; set; }
		public string Address { get; set; }
	}
}
