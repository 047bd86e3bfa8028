/*
 * Empty account type: it declares only a parameterless constructor and holds no data.
 */
namespace NorneRix.Framework
{
	public class Account
	{
		public Account ()
		{
		}
	}
}
