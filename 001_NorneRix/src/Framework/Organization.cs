/*
 * Data holder for one organization entry: type, label, name and contact title.
 */
using System;

namespace NorneRix.Framework
{
	public class Organization
	{
		public Organization ()
		{
		}

		public OrganizationType Type { get; set; }
		public string Label { get; set; }
		public string Name { get; set; }
		public string ContactTitle { get; set; }
	}
}
