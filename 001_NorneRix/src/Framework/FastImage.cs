/*
 * Extends the Forms Image with a bindable ImageUrl string that defaults to null and is stored
 * through GetValue and SetValue.
 */
using Xamarin.Forms;

namespace NorneRix.Framework
{
	public class FastImage : Image
	{
		public FastImage ()
		{
		}

		public static readonly BindableProperty ImageUrlProperty = 
			BindableProperty.Create<FastImage, string> (w => w.ImageUrl, null);

		public string ImageUrl
		{
			get { return (string)GetValue (ImageUrlProperty); }
			set { SetValue (ImageUrlProperty, value); }
		}
	}
}
