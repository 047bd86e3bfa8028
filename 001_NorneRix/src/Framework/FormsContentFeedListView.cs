/*
 * Extends ListView with a bindable ShouldAutoPlayVideos flag, default true, which bindings or XAML
 * can set and which the wrapper property reads and writes through the bindable store.
 */
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class FormsContentFeedListView : ListView
    {
        public static readonly BindableProperty ShouldAutoPlayVideosProperty =
            Xamarin.Forms.BindableProperty.Create<FormsContentFeedListView, bool>(
            p => p.ShouldAutoPlayVideos, true, BindingMode.OneWay);

        public bool ShouldAutoPlayVideos
        {
            get { return (bool)GetValue(ShouldAutoPlayVideosProperty); }
            set { SetValue(ShouldAutoPlayVideosProperty, value); }
        }
    }
}
