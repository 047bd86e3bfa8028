using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
    /// <summary>
    /// A label that carries the colour of its border, for a platform renderer to draw.
    /// </summary>
    public class BorderedLabel : Label
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(BorderedLabel), Color.Default);

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
    }
}
