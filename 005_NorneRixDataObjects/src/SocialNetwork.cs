using System;

namespace NorneRix.DataObjects
{
	/// <summary>
	/// A social network account linked to the customer, with the profile read from it.
	/// </summary>
	public class SocialNetwork : IdentityDataObject
	{
		public string ProfileId { get; set; }
		public string ProfileFirstName { get; set; }
		public string ProfileLastName { get; set; }
		public string ProfileEmail { get; set; }
	}

	/// <summary>
	/// The Facebook account; WriteToken is the access token granted to the app.
	/// </summary>
	public class SocialNetworkFacebook : SocialNetwork
	{
		public string WriteToken { get; set; }
		public DateTime ExpirationDate { get; set; }
	}

	public class SocialNetworkTwitter : SocialNetwork
	{
	}
}
