/*
 * A ListView with a bindable AnimationsEnabled flag that defaults to true. The value lives in the
 * bindable property store, so bindings and styles can set it.
 */
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
    class CustomListView : ListView
    {
        public static readonly BindableProperty AnimationsEnabledProperty =
          BindableProperty.Create<CustomListView, bool>(p => p.AnimationsEnabled, true);

        public bool AnimationsEnabled
        {
            get
            {
                return (bool)GetValue(AnimationsEnabledProperty);
            }
            set
            {
                SetValue(AnimationsEnabledProperty, value);
            }
        }
    }
}
