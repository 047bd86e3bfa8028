using System;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A tappable area whose colour changes while it is pressed.
	/// </summary>
	public class FormsHighlightedOverlay : View
	{
		public Color NormalColor { get; set; } = Color.Transparent;

		public Color HighlitedColor { get; set; } = Color.Transparent;

		public event EventHandler Clicked;

		public void SendClicked()
		{
			var handler = Clicked;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
