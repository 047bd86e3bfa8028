using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// An image loaded from Url by the platform renderer, which shows DefaultImage until it has
	/// loaded, in the shape ImageShape gives.
	/// </summary>
	public class FormsImageView : View
	{
		public enum ImageShapeType
		{
			None,
			RoundedRect,
			Circle
		}

		public static readonly BindableProperty UrlProperty =
			BindableProperty.Create(nameof(Url), typeof(string), typeof(FormsImageView), null);

		public static readonly BindableProperty DefaultImageProperty =
			BindableProperty.Create(nameof(DefaultImage), typeof(Image), typeof(FormsImageView), null);

		public string Url
		{
			get { return (string)GetValue(UrlProperty); }
			set { SetValue(UrlProperty, value); }
		}

		public Image DefaultImage
		{
			get { return (Image)GetValue(DefaultImageProperty); }
			set { SetValue(DefaultImageProperty, value); }
		}

		public ImageShapeType ImageShape { get; set; }

		public double RoundedRectRadius { get; set; } = 5;

		/// <summary>
		/// Has the view measured and laid out again.
		/// </summary>
		public void ForceLayout()
		{
			InvalidateMeasure();
		}
	}
}
