/*
 * Shows a vertical stack of path rows that grows with its content up to 100 units and then
 * scrolls. HeaderItem holds one row's path segments, left offset and background color, and raises
 * PropertyChanged so the bound row updates. HeaderControl hands its ItemsSource to a repeater of
 * HeaderRow views, binding each row's padding to the item's Offset. The repeater sits in a scroll
 * view that caps its own height. Replacing the source, or a Reset on an observable source, clears
 * the height request so the cap is worked out again from the new content size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Xamarin.Forms;
using NORDEMEX.Infrastructure.HyperSemantic;

namespace NORDEMEX.SDK.Mobile.Shared
{
    public class HeaderItem : INotifyPropertyChanged
    {
        private ObservableCollection<string> pathElements = new ObservableCollection<string>();
        private int offset;
        private Color bgColor;

        public HeaderItem(TagonomyExecutionPath path)
        {
            pathElements = new ObservableCollection<string>();
            Path = path;
        }

        public TagonomyExecutionPath Path { get; private set; }

        /// <summary>
        /// Each row's binding turns this into left padding through OffsetToPaddingConvertor, so a
        /// larger value indents the row further.
        /// </summary>
        public int Offset
        {
            get { return offset; }
            set
            {
                if (offset != value)
                {
                    offset = value;
                    NotifyChange("Offset");
                }
            }
        }

        public Color BgColor
        {
            get { return bgColor; }
            set
            {
                if (bgColor != value)
                {
                    bgColor = value;
                    NotifyChange("BgColor");
                }
            }

        }

        public ObservableCollection<string> PathElements
        {
            get { return pathElements; }
            set
            {
                if (pathElements != value)
                {
                    pathElements = value;
                    NotifyChange("PathElements");
                }
            }
        }

        private void NotifyChange(string propName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var eh = PropertyChanged;
            if (eh != null)
            {
                eh(this, new PropertyChangedEventArgs(propName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class HeaderControl : ContentView
    {
        private RepeaterView<HeaderItem> repeater;
        private ScrollView scrollView;
        private INotifyCollectionChanged observable;

        public HeaderControl()
        {
            repeater = new RepeaterView<HeaderItem>()
            {
                Orientation = StackOrientation.Vertical,
                ItemTemplate = new DataTemplate(() =>
                {
                    var row = new HeaderRow();
                    // OneWay binding: Offset 8 becomes padding (8, 2, 0, 0) on this row.
                    row.SetBinding(PaddingProperty, new Binding("Offset", BindingMode.OneWay, new OffsetToPaddingConvertor()));
                    return row;
                })
            };

            scrollView = new XScrollView()
            {
                Orientation = ScrollOrientation.Vertical,
                Padding = new Thickness(0, -1, 0, 0),
                Content = repeater
            };

            Content = scrollView;
        }

        public IEnumerable<HeaderItem> ItemsSource
        {
            get { return repeater.ItemsSource; }
            set
            {
                // The handler is detached from the previous collection so that collection's later
                // changes no longer reach this control.
                if (observable != null)
                    observable.CollectionChanged -= ItemsCollectionChanged;

                repeater.ItemsSource = value;

                observable = value as INotifyCollectionChanged;
                if (observable != null)
                    observable.CollectionChanged += ItemsCollectionChanged;

                // -1 drops the explicit height request, letting the scroll view measure freely
                // until XScrollView sets the cap again.
                scrollView.HeightRequest = -1;
            }
        }

        void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Only a Reset clears the height. Adds and removes resize through the ContentSize
            // change in XScrollView.
            if(args.Action == NotifyCollectionChangedAction.Reset)
                scrollView.HeightRequest = -1;
        }

        class XScrollView : ScrollView
        {
            protected override void OnPropertyChanged(string propertyName = null)
            {
                base.OnPropertyChanged(propertyName);
                if (propertyName == "ContentSize")
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        double height = ContentSize.Height;
                        // The height follows the content but stops at 100. For example, content 60
                        // high gives 60, and content 250 high gives 100 and scrolls. The update is
                        // posted to the main thread rather than set inside the property-change
                        // callback.
                        HeightRequest = height < 100 ? height : 100;
                    });
            }
        }
    }
}
