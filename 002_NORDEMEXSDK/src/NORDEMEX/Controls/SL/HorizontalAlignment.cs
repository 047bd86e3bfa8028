using Xamarin.Forms;
#if __IOS__
using UIKit;
#endif
#if __ANDROID__
using Android.Widget;
#endif

namespace NORDEMEX.Controls.SL
{
	public enum VerticalAlignment
	{
		Top,
		Center,
		Bottom,
		Stretch
	}

	public enum HorizontalAlignment
	{
		Left,
		Center,
		Right,
		Stretch
	}
}
