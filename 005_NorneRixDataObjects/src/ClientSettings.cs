namespace NorneRix.DataObjects
{
	/// <summary>
	/// Settings the server hands to the client: where the hits service is and how often to push
	/// and fetch hits, in seconds.
	/// </summary>
	public class ClientSettings
	{
		public string HitsServiceBaseUri { get; set; }
		public string HitsServiceDirectory { get; set; }
		public int HitsPushInterval { get; set; }
		public int HitsFetchInterval { get; set; }
	}
}
