/*
 * Keeps a StackLayout's children in step with an item list. Setting ItemsSource moves the change
 * subscription from the old list to the new one and rebuilds every child. Later collection events
 * patch the children in place when they carry an index, and rebuild everything otherwise. Every
 * child comes from CreateView, so ItemTemplate must be set before ItemsSource.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
    /// <summary>
    /// Stacks one view per item of ItemsSource, made from ItemTemplate with the item as its
    /// binding context. An observable source is followed: adds and removes insert or remove the
    /// views at their index, any other change rebuilds them all.
    /// </summary>
    public class RepeaterView<T> : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<T>), typeof(RepeaterView<T>), null,
                propertyChanged: (bindable, oldValue, newValue) => ((RepeaterView<T>)bindable).OnItemsSourceChanged(oldValue, newValue));

        public IEnumerable<T> ItemsSource
        {
            get { return (IEnumerable<T>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Changing the template later does not rebuild the existing children.
        /// </summary>
        public DataTemplate ItemTemplate { get; set; }

        void OnItemsSourceChanged(object oldValue, object newValue)
        {
            var oldObservable = oldValue as INotifyCollectionChanged;
            if (oldObservable != null)
                oldObservable.CollectionChanged -= OnCollectionChanged;
            var newObservable = newValue as INotifyCollectionChanged;
            if (newObservable != null)
                newObservable.CollectionChanged += OnCollectionChanged;
            // A null new source just clears the children.
            Rebuild();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
                    // Views go in at consecutive positions from NewStartingIndex, so child order
                    // matches item order.
                    for (int i = 0; i < e.NewItems.Count; i++)
                        Children.Insert(e.NewStartingIndex + i, CreateView((T)e.NewItems[i]));
                    break;
                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
                    // RemoveAt uses the same index each time because the later views shift down.
                    // Example: two items removed at 3 drop children 3 and 4.
                    for (int i = 0; i < e.OldItems.Count; i++)
                        Children.RemoveAt(e.OldStartingIndex);
                    break;
                default:
                    // Move, Replace, Reset and events without an index all take the full rebuild.
                    Rebuild();
                    break;
            }
        }

        void Rebuild()
        {
            Children.Clear();
            if (ItemsSource != null)
                foreach (var item in ItemsSource)
                    Children.Add(CreateView(item));
        }

        View CreateView(T item)
        {
            // A null ItemTemplate, or content that is not a View, throws here.
            var view = (View)ItemTemplate.CreateContent();
            view.BindingContext = item;
            return view;
        }
    }
}
