using System.Threading.Tasks;

namespace NorneRix.Framework
{
	/// <summary>
	/// Shares a message, and a video link when there is one, through the network the filter names
	/// (None lets the user choose).
	/// </summary>
	public interface ISocialShare
	{
		Task ShareAsync(string message, string videoUrl, SocialShareFilter filter = SocialShareFilter.None);
	}
}
