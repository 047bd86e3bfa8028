/*
 * Immutable insets, set once through the constructor. Empty, and equally default(EdgeInsets), has
 * all four sides at zero.
 */
namespace NORDEMEX.SDK.Mobile.Shared
{
    /// <summary>
    /// Insets in the order top, left, bottom, right.
    /// </summary>
    public struct EdgeInsets
    {
        public static readonly EdgeInsets Empty = new EdgeInsets(0, 0, 0, 0);

        public EdgeInsets(double top, double left, double bottom, double right)
        {
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }

        public double Top { get; }
        public double Left { get; }
        public double Bottom { get; }
        public double Right { get; }
    }
}
