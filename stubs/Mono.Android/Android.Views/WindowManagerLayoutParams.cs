// Stands in for Mono.Android's Android.Views.WindowManagerLayoutParams
// (android.view.WindowManager.LayoutParams): a window's attributes, here its soft input mode.
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams () : base (MatchParent, MatchParent)
		{
		}

		public SoftInput SoftInputMode { get; set; }
	}
}
