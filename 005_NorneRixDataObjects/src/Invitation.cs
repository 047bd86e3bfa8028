namespace NorneRix.DataObjects
{
	/// <summary>
	/// An invitation to join sent to someone who is not a customer yet, by e-mail, phone number
	/// or the social network the contact came from.
	/// </summary>
	public class Invitation : IdentityDataObject
	{
		public string Email { get; set; }
		public string PhoneNumber { get; set; }
		public SocialNetworkType? SocialNetworkSource { get; set; }
	}
}
