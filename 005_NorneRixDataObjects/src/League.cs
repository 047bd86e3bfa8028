namespace NorneRix.DataObjects
{
	/// <summary>
	/// A sport league whose events can be bet on.
	/// </summary>
	public class League : IdentityDataObject
	{
		public string Title { get; set; }
		public string LeagueName { get; set; }
	}
}
