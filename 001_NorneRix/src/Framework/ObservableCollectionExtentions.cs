/*
 * Inserts an item at its descending-key position, so bound views see one insertion instead of a
 * rebuilt list.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System;


using Xamarin.Forms;

namespace NorneRix.Framework
{
	public static class ObservableCollectionExtentions
	{
		public static void AddItem<TSource, TKey>(this ObservableCollection<TSource> source, Func<TSource, TKey> keySelector, TSource Item)
		{
		var list = source.ToList ();
		list.Add (Item);
		list = list.OrderByDescending (keySelector).ToList ();
		// The index comes from a sorted copy and fits only a collection that is already in
		// descending order. For keys 5, 3, 1, adding 4 gives index 1.
		int index = list.IndexOf (Item);
		source.Insert (index, Item);
		}
	}
}
