using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A scroll view across, reporting its offset through OnScroll.
	/// </summary>
	public class FormsHorizontalScrollView : FormsScrollView
	{
		public FormsHorizontalScrollView()
		{
			Orientation = ScrollOrientation.Horizontal;
		}
	}
}
