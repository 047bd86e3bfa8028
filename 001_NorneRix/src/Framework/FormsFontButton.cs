/*
 * Subclasses the Forms Button without adding any members or behaviour of its own.
 */
using Xamarin.Forms;

namespace NorneRix.Framework
{
	public class FormsFontButton : Button
	{
		public FormsFontButton ()
		{
		}
	}
}
