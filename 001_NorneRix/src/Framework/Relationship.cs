using System;

namespace NorneRix.Framework
{
	/// <summary>
	/// A named relation of a contact.
	/// </summary>
	public class Relationship
	{
		public Relationship ()
		{
		}

		public string Name { get; set; }
		public RelationshipType Type { get; set; }
	}
}
