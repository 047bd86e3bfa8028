using Xamarin.Forms;

namespace NorneRix.App
{
	/// <summary>
	/// A carousel of pages with a row of page dots (the pager): the current page's dot in
	/// SelectedPagerItemColor, the others in PagerItemColor.
	/// </summary>
	public class ChCarouselPageRenderer : CarouselPage
	{
		public Thickness PagerPadding { get; set; }

		public Color SelectedPagerItemColor { get; set; }

		public Color PagerItemColor { get; set; }

		public bool IsPagerVisible { get; set; } = true;
	}
}
