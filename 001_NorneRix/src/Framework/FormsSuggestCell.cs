using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A suggestion row: its text over a background image, highlighted while pressed. Values are read
	/// when the native cell is built.
	/// </summary>
	public class FormsSuggestCell : Cell
	{
		public string Text { get; set; }
		public Font Font { get; set; } = Font.Default;
		public Color TextColor { get; set; } = Color.Default;
		public Color HighlightedTextColor { get; set; } = Color.Default;
		public Color SelectedColor { get; set; } = Color.Transparent;
		public string BackgroundImageSource { get; set; }
		public Thickness BackgroundImageInsets { get; set; }
		public Thickness ContentMargins { get; set; }
		public Thickness TextMargins { get; set; }
		public double MinimumHeight { get; set; }
	}
}
