/*
 * Declares a selection cell that only carries appearance settings and a title as plain properties,
 * with no bindings and nothing set by its constructor.
 */
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class FormsSelectionCell : Cell
    {
        public double Height { get; set; }
        public Color BackgroundColor { get; set; }
        public Color TitleColor { get; set; }
        public Font TitleFont { get; set; }
        public TextAlignment TitleHorizontalAlignment { get; set; }
        public TextAlignment TitleVerticalAlignment { get; set; }
        public Color SeparatorColor { get; set; }
        public double LeftMargin { get; set; }
        public double RightMargin { get; set; }
        public double TopMargin { get; set; }
        /// <summary>
        /// Title stays null until assigned.
        /// </summary>
        public string Title { get; set; }

        public FormsSelectionCell()
        {
        }
    }
}
