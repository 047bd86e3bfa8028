using NorneRix.DataObjects;

namespace NorneRix.Framework
{
	/// <summary>
	/// A challenge the user created, as a row of ChallengesPage's "My Challenges" list.
	/// </summary>
	public class MyChallengeVM : BetVM
	{
		public MyChallengeVM(Bet bet) : base(bet)
		{
		}
	}

	/// <summary>
	/// A challenge the user joined, as a row of the "Joined" list.
	/// </summary>
	public class JoinedChallengeVM : BetVM
	{
		public JoinedChallengeVM(Bet bet) : base(bet)
		{
		}
	}

	/// <summary>
	/// A challenge waiting for the user's accept or decline, as a row of the "Pending" list.
	/// </summary>
	public class PendingChallengeVM : BetVM
	{
		public PendingChallengeVM(Bet bet) : base(bet)
		{
		}
	}
}
