using System.Collections.Generic;

namespace NorneRix.Framework
{
	/// <summary>
	/// The shared ticker of the kinetic animations: AnimatedView removes a kinetic animation's tick
	/// by the handle it keeps in its kinetics map.
	/// </summary>
	public class AVTicker
	{
		readonly Dictionary<int, object> ticks = new Dictionary<int, object>();

		public static AVTicker Default { get; } = new AVTicker();

		public void Remove(int handle)
		{
			lock (ticks)
				ticks.Remove(handle);
		}
	}
}
