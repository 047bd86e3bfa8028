using System;
using System.ComponentModel;

namespace NorneRix.Framework
{
	/// <summary>
	/// Base of the view models that make up a BetVM: each works on the BetVM's bet and refreshes
	/// itself when the bet changes.
	/// </summary>
	public abstract class AbstractBetVM : INotifyPropertyChanged
	{
		protected BetVM betVM;

		/// <summary>
		/// Runs RefreshOnBet at once. A subclass whose refresh needs its own fields, which are not set
		/// yet at this point, fails here and repeats the call at the end of its own constructor.
		/// </summary>
		protected AbstractBetVM(BetVM betVM)
		{
			this.betVM = betVM;
			try
			{
				RefreshOnBet();
			}
			catch (NullReferenceException)
			{
			}
		}

		/// <summary>
		/// Needs to run on a bet change: BetVM.SetBet calls it on every part.
		/// </summary>
		public virtual void RefreshOnBet()
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
