/*
 * Data holder for a single website address string.
 */
namespace NorneRix.Framework
{
	public class Website
	{
		public Website ()
		{
		}

		public string Address { get; set; }
	}
}
