/*
 * Wraps a Dictionary and raises both a Reset collection change and an Item[] property change after
 * every write, so bound views re-read all entries. Reads go straight to the inner dictionary and
 * raise nothing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace NorneRix.Framework
{
	/// <summary>
	/// A dictionary that tells its bindings of every change (the badge counts keyed by bet status).
	/// </summary>
	public class ObservableDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>, INotifyCollectionChanged, INotifyPropertyChanged
	{
		readonly Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public event PropertyChangedEventHandler PropertyChanged;

		public TValue this[TKey key]
		{
			// A missing key throws KeyNotFoundException; there is no default value.
			get { return items[key]; }
			set
			{
				// Adds or replaces the entry, and notifies either way.
				items[key] = value;
				Changed();
			}
		}

		public void Add(TKey key, TValue value)
		{
			// A duplicate key throws before any event is raised.
			items.Add(key, value);
			Changed();
		}

		public void Clear()
		{
			items.Clear();
			// Notifies even when the dictionary was already empty.
			Changed();
		}

		void Changed()
		{
			var collectionChanged = CollectionChanged;
			if (collectionChanged != null)
				collectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			var propertyChanged = PropertyChanged;
			if (propertyChanged != null)
				propertyChanged(this, new PropertyChangedEventArgs("Item[]"));
		}

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
