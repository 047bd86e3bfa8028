using System.Collections.Generic;
using System.Threading.Tasks;
using NorneRix.DataObjects;

namespace NorneRix.Framework
{
	/// <summary>
	/// Facebook sign-in, friends and invites. A granted token comes back through
	/// AppMain.HandleFacebookTokenGranted.
	/// </summary>
	public interface IFacebookService
	{
		void LoginToFacebook(SocialNetworkPermission permission);

		void CloseAndClearTokenInformation();

		Task<IEnumerable<IContact>> GetContacts();

		/// <summary>
		/// Invites friends to a bet: one link per team, keyed "team0", "team1"...
		/// </summary>
		Task InviteToBetAsync(Dictionary<string, string> teamUrls);

		/// <summary>
		/// Shows Facebook's request dialog with the message; true once sent.
		/// </summary>
		Task<bool> ShowInviteDialogAsync(string message, IDictionary<string, string> inputParameters = null);
	}
}
