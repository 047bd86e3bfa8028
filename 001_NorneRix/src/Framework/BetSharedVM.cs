namespace NorneRix.Framework
{
	/// <summary>
	/// The texts of a bet that every view of it shows.
	/// </summary>
	public class BetSharedVM : AbstractBetVM
	{
		public BetSharedVM(BetVM betVM) : base(betVM)
		{
		}

		public override void RefreshOnBet()
		{
			OnPropertyChanged("TitleText");
		}

		/// <summary>
		/// The text of the bet's title content; empty while there is none.
		/// </summary>
		public string TitleText
		{
			get { return betVM.Bet.Title?.Text ?? string.Empty; }
		}
	}
}
