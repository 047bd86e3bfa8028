// Stands in for Facebook's Graph API as the real backend asks it whose a user access token is, and
// the user's name (the backend can't reach Facebook here). The Facebook SDK stand-in
// (stubs/Xamarin.Facebook) ends each token with its user's id after a '.'; any other token is
// refused, as Graph refuses a token it did not give (an OAuthException).
using System;

namespace NorneRix.Server
{
	public static class FacebookGraph
	{
		/// <summary>The first and last names that Graph gives for a user (here every user's).</summary>
		public const string FirstName = "Facebook", LastName = "User";

		/// <summary>The id of the Facebook user whose token this is.</summary>
		public static string UserOf(string token)
		{
			var at = token?.LastIndexOf('.') ?? -1;
			if (at < 0 || at == token.Length - 1)
			{
				throw new ApiError(401, "Invalid Facebook access token");
			}
			return token.Substring(at + 1);
		}
	}
}
