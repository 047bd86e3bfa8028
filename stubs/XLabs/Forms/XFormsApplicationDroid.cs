// Stands in for XLabs.Forms.XFormsApplicationDroid (XLabs.Forms.Droid): the Forms application
// activity that XLabs apps derive from.
using Xamarin.Forms.Platform.Android;

namespace XLabs.Forms
{
	public class XFormsApplicationDroid : FormsApplicationActivity
	{
	}
}
