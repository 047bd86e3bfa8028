// Stands in for ImageCircle.Forms.Plugin.Abstractions.CircleImage: an image drawn in a circle with a border.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
	public class CircleImage : Image
	{
		public static readonly BindableProperty BorderColorProperty =
			BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CircleImage), Color.White);

		public Color BorderColor
		{
			get { return (Color)GetValue(BorderColorProperty); }
			set { SetValue(BorderColorProperty, value); }
		}
	}
}
