using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A flat button: a background colour for each of its normal, pressed and disabled states.
	/// </summary>
	public class FormsPlainButton : FormsButton
	{
		public Color BackgroundColorNormal { get; set; }

		public Color BackgroundColorHighlighted { get; set; }

		public Color BackgroundColorDisabled { get; set; }
	}
}
