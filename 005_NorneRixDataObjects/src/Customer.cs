namespace NorneRix.DataObjects
{
	/// <summary>
	/// The signed-in customer's own record. PasswordHash carries the password the customer
	/// typed, for the server to hash.
	/// </summary>
	public class Customer : CustomerLight
	{
		public string EMail { get; set; }
		public string MobilePhone { get; set; }
		public string CarrierCode { get; set; }
		public bool HasMobilePhone { get; set; }
		public bool HasPassword { get; set; }
		public string PasswordHash { get; set; }
		public string InstallationId { get; set; }
		public bool IsNew { get; set; }

		public void CopyTo(Customer customer)
		{
			base.CopyTo(customer);
			customer.EMail = EMail;
			customer.MobilePhone = MobilePhone;
			customer.CarrierCode = CarrierCode;
			customer.HasMobilePhone = HasMobilePhone;
			customer.HasPassword = HasPassword;
			customer.PasswordHash = PasswordHash;
			customer.InstallationId = InstallationId;
			customer.IsNew = IsNew;
		}

		/// <summary>
		/// A new CustomerLight holding only the public fields of this customer.
		/// </summary>
		public CustomerLight ToLightObject()
		{
			var light = new CustomerLight();
			base.CopyTo(light);
			return light;
		}
	}
}
