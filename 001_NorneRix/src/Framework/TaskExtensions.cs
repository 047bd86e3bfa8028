using System.Threading.Tasks;

namespace NorneRix.Framework
{
	public static class TaskExtensions
	{
		/// <summary>
		/// For a task nobody awaits: its exception, if it faults, goes to the event log instead of
		/// being lost.
		/// </summary>
		public static void LogOnFaulted(this Task task)
		{
			task.ContinueWith(t => EventLogHelper.Exception(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
		}
	}
}
