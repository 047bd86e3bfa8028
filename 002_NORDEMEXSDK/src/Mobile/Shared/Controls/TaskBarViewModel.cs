/*
 * Holds one TaskState per task in a fixed-size array, all starting as NotStarted, and reports
 * changes under the name "TaskStates".
 */
using System.ComponentModel;

namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
	public class TaskBarViewModel : INotifyPropertyChanged
	{
		private TaskState[] states;

		public TaskBarViewModel(int taskCount)
		{
			states = new TaskState[taskCount];
		}

		public int TaskCount
		{
			get { return states.Length; }
		}

		public TaskState GetTaskState(int index)
		{
			return states[index];
		}

		public void SetTaskState(int index, TaskState state)
		{
			// Raises the notification only when the state actually changes; an out-of-range index
			// throws.
			if (states[index] != state)
			{
				states[index] = state;

				// notify ui for changes
				var propertyChanged = PropertyChanged;
				if (propertyChanged != null) {
					propertyChanged(this, new PropertyChangedEventArgs("TaskStates"));
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
