using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorneRix.Framework
{
	/// <summary>
	/// The phone's contacts; read only after RequestPermission gave true.
	/// </summary>
	public interface IAddressBook : IEnumerable<IContact>
	{
		Task<bool> RequestPermission();
	}
}
