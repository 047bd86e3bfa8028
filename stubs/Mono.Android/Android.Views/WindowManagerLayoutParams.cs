// Stands in for Mono.Android's Android.Views.WindowManagerLayoutParams
// (android.view.WindowManager.LayoutParams): a window's attributes, here its soft input mode and flags
// (full screen: the status bar hidden).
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

		public WindowManagerFlags Flags { get; set; }
	}

	[System.Flags]
	public enum WindowManagerFlags
	{
		Fullscreen = 1024,
		ForceNotFullscreen = 2048,
	}
}
