using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A bet row: a photo, a title and details beside it and a time line with its icon below, over a
	/// background image. Sizes, fonts and colours are read when the native cell is built; the texts
	/// and the photo each time it is shown.
	/// </summary>
	public class FormsBetCell : Cell
	{
		public string Title { get; set; }
		public string Details { get; set; }
		public string TimeText { get; set; }
		public string PhotoUrl { get; set; }

		public Font TitleFont { get; set; } = Font.Default;
		public Font DetailsFont { get; set; } = Font.Default;
		public Font TimeFont { get; set; } = Font.Default;

		public Color TitleColor { get; set; } = Color.Default;
		public Color DetailsColor { get; set; } = Color.Default;
		public Color TimeColor { get; set; } = Color.Default;

		public Color TitleBackgroundColor { get; set; } = Color.Transparent;
		public Color DetailsBackgroundColor { get; set; } = Color.Transparent;
		public Color TimeBackgroundColor { get; set; } = Color.Transparent;

		public double TitleHeight { get; set; }
		public double DetailsHeight { get; set; }
		public double TimeHeight { get; set; }

		public Thickness TitleMargins { get; set; }
		public Thickness DetailsMargins { get; set; }
		public Thickness TimeMargins { get; set; }

		public string DefaultPhotoSource { get; set; }
		public Rectangle PhotoFrame { get; set; }
		public string TimeIconSource { get; set; }
		public Rectangle TimeIconFrame { get; set; }
		public string BackgroundImageSource { get; set; }
		public Thickness BackgroundImageMarging { get; set; }
		public double CellHeight { get; set; }
	}
}
