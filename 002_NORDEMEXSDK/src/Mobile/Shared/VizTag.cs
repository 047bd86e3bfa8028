using NORDEMEX.Controls.SL;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
    /// <summary>
    /// Shows the elements of a VizCanvas as tags over the view; in edit mode they can be moved,
    /// resized and rotated.
    /// </summary>
    public class VizTag : View
    {
        public static readonly BindableProperty DataSourceProperty =
            BindableProperty.Create(nameof(DataSource), typeof(VizCanvas), typeof(VizTag), null);

        public static readonly BindableProperty EditModeProperty =
            BindableProperty.Create(nameof(EditMode), typeof(bool), typeof(VizTag), false);

        public VizCanvas DataSource
        {
            get { return (VizCanvas)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public bool EditMode
        {
            get { return (bool)GetValue(EditModeProperty); }
            set { SetValue(EditModeProperty, value); }
        }

        public VizElement SelectedElement { get; set; }
    }
}
