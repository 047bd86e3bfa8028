/*
 * Lists the shape kinds: rectangle, ellipse or point.
 */
namespace NORDEMEX.SDK.Mobile.Shared
{
	public enum ShapeKind
	{
		Rectangle,
		Ellipse,
		Point
	}
}
