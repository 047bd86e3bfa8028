// Stands in for Mono.Android's Android.Views.IMenu (android.view.Menu), an activity's options menu,
// named in Activity.OnPrepareOptionsMenu.
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/Menu", "", "Android.Views.IMenuInvoker")]
	public interface IMenu : IJavaObject
	{
	}
}
