using System.Linq;

using NorneRix.DataObjects;

namespace NorneRix.Framework
{
	/// <summary>
	/// Player view model with nothing to refresh for now.
	/// </summary>
	public class BetPlayerVM : AbstractBetVM
	{
		public BetPlayerVM(BetVM betVM) : base(betVM)
		{
			// we have to call this from utilities because it relies on exit before it can be run
			//	-have to have it here because it needs to run on a bet change (constructor only runsonce)
			RefreshOnBet();
		}

		public override void RefreshOnBet()
		{
		}
	}
}
