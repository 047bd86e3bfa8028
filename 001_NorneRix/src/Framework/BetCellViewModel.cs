using NorneRix.DataObjects;

namespace NorneRix.Framework
{
	/// <summary>
	/// A bet as a cell of NewsfeedViewModel's feed. While ShouldPublish is false its changes are not
	/// announced to the bound cell.
	/// </summary>
	public class BetCellViewModel : BetVM
	{
		public BetCellViewModel(Bet bet) : base(bet)
		{
		}

		public bool ShouldPublish { get; set; } = true;

		public bool IsInNewsfeed
		{
			get { return NewsfeedItem.IsNewsfeedItem; }
			set { NewsfeedItem.IsNewsfeedItem = value; }
		}

		protected override void OnPropertyChanged(string propertyName)
		{
			if (ShouldPublish)
				base.OnPropertyChanged(propertyName);
		}
	}
}
