/*
 * Acts as an expandable group: the group itself is the visible list of TagonomyItems, while
 * PropertyItems holds the full backing set. While IsExpanded is false the visible list stays
 * empty. Expanding copies every backing item in, collapsing clears it, and changes to the backing
 * set are mirrored only while expanded. GroupName and IsExpanded raise PropertyChanged through the
 * collection's own notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
    public class PropertiesGroup : ObservableCollection<TagonomyItem>
    {
        private string groupName = default(string);
        private bool isExpanded = default(bool);
        private ObservableCollection<TagonomyItem> propertyItems = new ObservableCollection<TagonomyItem>();

        public PropertiesGroup()
        {
            propertyItems.CollectionChanged += HandleCollectionChanged;
        }

        public string GroupName
        {
            get { return groupName; }
            set
            {
                if (value != groupName)
                {
                    groupName = value;
                    NotifyChange("GroupName");
                }
            }
        }

        public ObservableCollection<TagonomyItem> PropertyItems
        {
            get { return propertyItems; }
            set
            {
                if (value != propertyItems)
                {
                    if (propertyItems != null)
                    {
                        propertyItems.CollectionChanged -= HandleCollectionChanged;
                    }

                    propertyItems = value;
                    propertyItems.CollectionChanged += HandleCollectionChanged;

                    // When the group is expanded, the visible list is rebuilt from the new backing
                    // set. When it is collapsed, nothing is copied until it expands.
                    if (isExpanded)
                    {
                        Clear();
                        foreach (var item in propertyItems)
                        {
                            Add(item);
                        }
                    }
                }
            }
        }

        void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (isExpanded)
            {
                // A Reset empties the visible list and copies nothing back from the backing set.
                if (args.Action == NotifyCollectionChangedAction.Reset)
                {
                    Clear();
                    return;
                }

                // This snapshot is taken after the change, so IndexOf gives each new item's final
                // backing position, which is used as its visible index. For example, backing [A,
                // B] plus C appended gives [A, B, C], so C is inserted at 2.
                var list = new List<TagonomyItem>(propertyItems);

                if (args.OldItems != null)
                {
                    // Exactly one visible item is removed, at OldStartingIndex. A Replace
                    // therefore removes the old item before the new one is inserted at the same
                    // place.
                    RemoveAt(args.OldStartingIndex);
                }

                if (args.NewItems != null)
                {
                    foreach (var item in args.NewItems)
                    {
                        var newItem = item as TagonomyItem;

                        // Entries that are not TagonomyItem are skipped.
                        if (newItem == null)
                            continue;

                        var index = list.IndexOf(newItem);
                        Insert(index, newItem);
                    }
                }
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (value != isExpanded)
                {
                    isExpanded = value;

                    if (isExpanded)
                    {
                        // The visible list is empty while collapsed, so appending in order
                        // reproduces the backing order.
                        foreach (var item in propertyItems)
                        {
                            Add(item);
                        }
                    }
                    else
                    {
                        ClearItems();
                    }

                    // Listeners are told only after the visible list already matches the new
                    // state.
                    NotifyChange("IsExpanded");
                }
            }
        }

        private void NotifyChange(string propName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propName));
        }
    }
}
