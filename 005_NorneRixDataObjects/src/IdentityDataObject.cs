using System;
using System.Collections.Generic;

namespace NorneRix.DataObjects
{
	/// <summary>
	/// Base of the data objects: the server assigns Id, Created and LastUpdated; Id stays null
	/// until the object has been stored.
	/// </summary>
	public class IdentityDataObject
	{
		public string Id { get; set; }

		public DateTime Created { get; set; }

		public DateTime LastUpdated { get; set; }

		/// <summary>
		/// Extra key-value data carried with the object; starts empty so callers can add to it.
		/// </summary>
		public Dictionary<string, object> Context { get; set; }

		public IdentityDataObject()
		{
			Context = new Dictionary<string, object>();
		}

		public override string ToString()
		{
			return String.Format("{0} Id : {1}, Created : {2}", GetType().Name, Id ?? "", Created);
		}
	}
}
