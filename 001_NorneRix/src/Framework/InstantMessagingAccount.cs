/*
 * Data holder for one instant-messaging account: service, service label and account name.
 */
namespace NorneRix.Framework
{
	public class InstantMessagingAccount
	{
		public InstantMessagingAccount ()
		{
		}

		public InstantMessagingService Service { get; set; }
		public string ServiceLabel { get; set; }
		public string Account { get; set; }
	}
}
