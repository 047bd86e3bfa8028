using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A cell with a title, a detail and an image (FormsImageView, placed by its Bounds), each at its
	/// own offset. Values are read when the native cell is built.
	/// </summary>
	public class FormsImageCell : Cell
	{
		public string Text { get; set; }
		public string Detail { get; set; }
		public Font Font { get; set; } = Font.Default;
		public Font DetailFont { get; set; } = Font.Default;
		public Color TextColor { get; set; } = Color.Default;
		public Color DetailColor { get; set; } = Color.Default;
		public Color BackgroundColor { get; set; } = Color.Default;
		public Point TextPosition { get; set; }
		public Point DetailPosition { get; set; }
		public FormsImageView FormsImageView { get; set; }
	}
}
