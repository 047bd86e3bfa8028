/*
 * An empty subclass of VizElement that adds no members or behaviour of its own.
 */
namespace NORDEMEX.Controls.SL
{
	public class VizDualStateButton : VizElement
	{
	}
}
