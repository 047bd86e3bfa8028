// Stands in for Mono.Android's Android.Views.Window (android.view.Window): the window of an
// activity or dialog: its attributes (the soft input mode), its content view and the view that
// has the focus (none: nothing takes it here).
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public class Window : Java.Lang.Object
	{
		public Window (Context context)
		{
			Context = context;
			Attributes = new WindowManagerLayoutParams ();
		}

		public Context Context { get; private set; }

		public WindowManagerLayoutParams Attributes { get; private set; }

		public View CurrentFocus { get; internal set; }

		// The window's view: here, the content set on it.
		public View DecorView { get; private set; }

		public void SetContentView (View view)
		{
			DecorView = view;
		}

		public void AddFlags (WindowManagerFlags flags)
		{
			Attributes.Flags |= flags;
		}

		public void SetSoftInputMode (SoftInput mode)
		{
			Attributes.SoftInputMode = mode;
		}
	}
}
