namespace NorneRix.DataObjects
{
	/// <summary>
	/// A game of a league.
	/// </summary>
	public class SportEvent : IdentityDataObject
	{
		public string Title { get; set; }
	}
}
