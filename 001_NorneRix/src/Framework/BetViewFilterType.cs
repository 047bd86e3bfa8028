namespace NorneRix.Framework
{
	/// <summary>
	/// The kind of a bet list filter option (BetViewFilter.Type); no kind is named by the code yet.
	/// </summary>
	public enum BetViewFilterType
	{
	}
}
