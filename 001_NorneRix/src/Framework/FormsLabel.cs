using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A label that can be underlined and limited to a number of lines, drawn by the platform
	/// renderer.
	/// </summary>
	public class FormsLabel : Label
	{
		public bool IsUnderline { get; set; }

		/// <summary>
		/// 0 wraps the text, 1 keeps it on one line, more caps it at that many lines.
		/// </summary>
		public int LineCount { get; set; }

		public Color ShadowColor { get; set; } = Color.Default;

		public Size ShadowOffset { get; set; }
	}
}
