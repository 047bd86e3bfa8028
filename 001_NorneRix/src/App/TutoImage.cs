/*
 * An Image subclass that adds nothing beyond a constructor calling the base.
 */
using Xamarin.Forms;

namespace NorneRix.App
{
	public class TutoImage : Image
	{
		public TutoImage ()
			: base()
		{}
	}
}
