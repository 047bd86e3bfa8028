using System.Collections.Generic;

namespace NorneRix.DataObjects
{
	/// <summary>
	/// One customer on a bet team; InvitationId links a member invited by SMS or Facebook, and
	/// EnabledNetworks lists the networks the member shares the bet on.
	/// </summary>
	public class BetMember : IdentityDataObject
	{
		public string CustomerId { get; set; }
		public CustomerLight Customer { get; set; }
		public BetMemberStatus Status { get; set; }
		public string InvitationId { get; set; }
		public List<SocialNetworkType> EnabledNetworks { get; set; }

		/// <summary>
		/// EnabledNetworks starts empty so callers can look it up without a null check.
		/// </summary>
		public BetMember()
		{
			EnabledNetworks = new List<SocialNetworkType>();
		}
	}
}
