// Stands in for Mono.Android's Android.Views.KeyEvent, Keycode and KeyEventActions (android.view.KeyEvent)
// and DescendantFocusability: a key press or release, with Android's values.
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/KeyEvent", DoNotGenerateAcw = true)]
	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent (KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
		}

		public KeyEventActions Action { get; private set; }
		public Keycode KeyCode { get; private set; }
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
	}

	public enum Keycode
	{
		Back = 4,
	}

	public enum DescendantFocusability
	{
		BeforeDescendants = 131072,
		AfterDescendants = 262144,
		BlockDescendants = 393216,
	}
}
