/*
 * Event arguments carrying either a Bet or a BetVM. Each constructor sets only one of them and
 * leaves the other null.
 */
using System;
using NorneRix.DataObjects;

namespace NorneRix.Framework
{
	public class BetEventArgs : EventArgs
	{
		public Bet Bet { get; private set; }

		public readonly BetVM betVM;

		public BetEventArgs (Bet bet)
		{
			this.Bet = bet;
		}

		public BetEventArgs (BetVM betVM)
		{
			this.betVM = betVM;
		}
	}
}
