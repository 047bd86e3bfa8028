using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
	/// <summary>
	/// Custom cell that accepts a selection color
	/// </summary>
    public class CustomCell : ViewCell
    {
		private Color selectionColor;

		/// <summary>
		/// create a custom cell with selection color
		/// </summary>
		/// <param name="selectionColor">Color for the selected cell</param>
		public CustomCell (Color selectionColor)
		{
			this.selectionColor = selectionColor;
		}

		/// <summary>
		/// Selection Color for the cell
		/// </summary>
		public Color SelectionColor {
			get{ return this.selectionColor; }
		}
    }
}
