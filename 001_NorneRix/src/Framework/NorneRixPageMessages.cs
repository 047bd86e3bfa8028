namespace NorneRix.Framework
{
	/// <summary>
	/// MessagingCenter message keys the app's pages send.
	/// </summary>
	public static class NorneRixPageMessages
	{
		/// <summary>
		/// Sent by PreLoginPage once it may start: asks for the SDK's local server, which answers
		/// with NORDEMEXPackageManager.ServerInitiatializedKey.
		/// </summary>
		public const string ServerInitialposition = "ServerInitialposition";
	}
}
