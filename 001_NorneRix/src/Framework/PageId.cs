namespace NorneRix.Framework
{
	/// <summary>
	/// The pages the menu and the navigation helpers open by id (MainPage maps each to a page).
	/// </summary>
	public enum PageId
	{
		NewsFeed,
		PreNewBet,
		ActiveBets,
		Friends,
		HelpCenter,
		History,
		Invite,
		NewCustomBet,
		NewSoloBet,
		NewSportsBet,
		PageTester,
		Password,
		PayupBets,
		PendingBets,
		Profile,
		Scores,
		Settings
	}
}
