/*
 * Draws one HeaderItem as a horizontally scrollable strip of centered, gray-bordered labels, one
 * for each path element string. Its binding context must supply PathElements and BgColor.
 */
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
    public class HeaderRow : ContentView
    {
        RepeaterView<string> itemsView;

        public HeaderRow()
        {
            itemsView = new RepeaterView<string>();
            itemsView.Orientation = StackOrientation.Horizontal;
            itemsView.ItemTemplate = new DataTemplate(() =>
            {
                var label = new BorderedLabel();
                label.BorderColor = Color.Gray;
                label.XAlign = TextAlignment.Center;
                label.TextColor = Color.Black;
                // The "." path binds the label to the item itself, which here is a single path
                // element string.
                label.SetBinding(Label.TextProperty, ".");
                return new ContentView()
                {
                    Padding = new Thickness(2, 1, 2, 1),
                    Content = label
                };
            });
            // The color goes on the inner strip, not on the row, so the row's padding area keeps
            // its own background.
            itemsView.SetBinding(BackgroundColorProperty, new Binding("BgColor"));
            itemsView.SetBinding(RepeaterView<string>.ItemsSourceProperty, new Binding("PathElements"));
            Content = new ScrollView()
            {
                Orientation = ScrollOrientation.Horizontal,
                Content = itemsView
            };
        }
    }
}
