/*
 * Adds a SelectedColor on top of FormsSelectionCell's inherited appearance properties.
 */
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class FormsSelectionItemCell : FormsSelectionCell
    {
        public Color SelectedColor { get; set; }

        public FormsSelectionItemCell()
        {
        }
    }
}
