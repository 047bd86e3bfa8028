using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// The size a text takes in a font, and the font's metrics, in Forms units.
	/// </summary>
	public interface ITextSizeService
	{
		Size GetTextSize(string text, Font font);

		Size GetTextSizeWithCustomFont(string text, Font font);

		void GetFontPaddings(Font font, out double topPadding, out double bottomPadding);

		void GetFontMetrics(Font font, out double capHeight, out double topPadding, out double bottomPadding);
	}
}
