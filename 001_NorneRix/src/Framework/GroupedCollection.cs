using System.Collections.ObjectModel;

namespace NorneRix.Framework
{
	/// <summary>
	/// One group of a grouped list: its items and the group's header Title.
	/// </summary>
	public class GroupedCollection<T> : ObservableCollection<T>
	{
		public string Title { get; set; }
	}
}
