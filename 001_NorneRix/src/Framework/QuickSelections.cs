using System.Collections.Generic;
using System.Linq;
using NorneRix.App;

namespace NorneRix.Framework
{
	/// <summary>
	/// Items to pick from, in sections: the recent selections first (when there are any), then the
	/// items by the first letter of their text, in alphabetical order.
	/// </summary>
	public class QuickSelections
	{
		readonly List<List<QuickSelectionItem>> sections = new List<List<QuickSelectionItem>>();
		readonly List<string> titles = new List<string>();
		readonly List<QuickSelectionItem> sorted;

		public QuickSelections(IEnumerable<QuickSelectionItem> items, IEnumerable<QuickSelectionItem> recentSelections)
		{
			RecentSelections = recentSelections.ToList();
			if (RecentSelections.Count > 0)
			{
				sections.Add(RecentSelections);
				titles.Add("Recent");
			}
			sorted = items.OrderBy(i => i.Text ?? string.Empty).ToList();
			foreach (var group in sorted.GroupBy(i => Letter(i)))
			{
				sections.Add(group.ToList());
				titles.Add(group.Key.ToString());
			}
		}

		public List<QuickSelectionItem> RecentSelections { get; private set; }

		/// <summary>
		/// The letters of the alphabet bar, the arrow (back to the top) first.
		/// </summary>
		public IEnumerable<char> Alphabet
		{
			get { return new[] { AlphabetBarStyle.ArrowKey }.Concat(AlphabetBarStyle.Alphabet); }
		}

		public int SectionsCount
		{
			get { return sections.Count; }
		}

		public List<QuickSelectionItem> GetItems(int section)
		{
			return sections[section];
		}

		public string GetSectionTitle(int section)
		{
			return titles[section];
		}

		/// <summary>
		/// The place of the first item of that letter among the items in alphabetical order, -1 when none.
		/// </summary>
		public int PositionForLetter(char letter)
		{
			return sorted.FindIndex(i => Letter(i) == char.ToUpperInvariant(letter));
		}

		static char Letter(QuickSelectionItem item)
		{
			return string.IsNullOrEmpty(item.Text) ? AlphabetBarStyle.NoneLetter : char.ToUpperInvariant(item.Text[0]);
		}
	}
}
