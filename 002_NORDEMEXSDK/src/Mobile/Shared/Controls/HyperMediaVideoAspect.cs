/*
 * Lists the ways video can be scaled to fit its display area.
 */
namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
	public enum HyperMediaVideoAspect
	{
		Fill,
		AspectFit,
		AspectFill
	}
}
