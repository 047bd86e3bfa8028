namespace NorneRix.DataObjects
{
	/// <summary>
	/// The public part of a customer, as shown to other customers.
	/// </summary>
	public class CustomerLight : IdentityDataObject
	{
		public string UserName { get; set; }
		public string Name { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public bool Verified { get; set; }
		public Content Avatar { get; set; }

		/// <summary>
		/// The customer's website, shown on the profile.
		/// </summary>
		public string Link { get; set; }

		/// <summary>
		/// The signed-in customer's relation to this one, when asked for (include "EdgeData").
		/// </summary>
		public CustomerEdgeData EdgeData { get; set; }

		/// <summary>
		/// Copies every field of this object onto the given one.
		/// </summary>
		public void CopyTo(CustomerLight customer)
		{
			customer.Id = Id;
			customer.Created = Created;
			customer.LastUpdated = LastUpdated;
			customer.Context = Context;
			customer.UserName = UserName;
			customer.Name = Name;
			customer.FirstName = FirstName;
			customer.LastName = LastName;
			customer.Verified = Verified;
			customer.Avatar = Avatar;
			customer.Link = Link;
			customer.EdgeData = EdgeData;
		}
	}

	/// <summary>
	/// The signed-in customer's relation to another customer: whether they follow them.
	/// </summary>
	public class CustomerEdgeData
	{
		public FollowerStatus FollowerStatus { get; set; }
	}
}
