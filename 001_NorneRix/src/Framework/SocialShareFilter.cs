/*
 * Names the share targets passed to ISocialShare.ShareAsync.
 */
namespace NorneRix.Framework
{
	public enum SocialShareFilter
	{
		None,
		Default,
		Facebook,
		Twitter,
		Mail,
		Sms
	}
}
