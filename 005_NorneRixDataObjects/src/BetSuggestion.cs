namespace NorneRix.DataObjects
{
	/// <summary>
	/// A suggested bet title; Order ranks the suggestions and IsRecent marks newly used ones.
	/// </summary>
	public class BetSuggestion : IdentityDataObject
	{
		public string Title { get; set; }
		public bool IsRecent { get; set; }
		public int Order { get; set; }
	}
}
