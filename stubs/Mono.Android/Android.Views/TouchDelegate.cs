// Stands in for Mono.Android's Android.Views.TouchDelegate (android.view.TouchDelegate): hands the
// touches inside a rectangle of a parent view to one of its children.
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/TouchDelegate", DoNotGenerateAcw = true)]
	public class TouchDelegate : Java.Lang.Object
	{
		public TouchDelegate (Rect bounds, View delegateView)
		{
			Bounds = bounds;
			DelegateView = delegateView;
		}

		public Rect Bounds { get; private set; }
		public View DelegateView { get; private set; }
	}
}
