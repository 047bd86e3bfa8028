/*
 * Lists the progress states a task bar slot can show.
 */
namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
	public enum TaskState
	{
		NotStarted,
		Current,
		Completed
	}
}
