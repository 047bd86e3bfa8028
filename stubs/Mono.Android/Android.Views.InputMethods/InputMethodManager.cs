// Stands in for Mono.Android's Android.Views.InputMethods (android.view.inputmethod): the soft
// keyboard service and the editor actions, with Android's values. The stand-in phone has no
// keyboard on screen; the manager keeps whether it was asked to show and for which view.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Views.InputMethods
{
	[Register ("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
	public sealed class InputMethodManager : Java.Lang.Object
	{
		public bool IsKeyboardShown { get; private set; }
		public View ServedView { get; private set; }

		public bool ShowSoftInput (View view, ShowFlags flags)
		{
			if (view == null || !view.IsFocused)
				return false;
			ServedView = view;
			IsKeyboardShown = true;
			return true;
		}

		public void ToggleSoftInput (ShowFlags showFlags, HideSoftInputFlags hideFlags)
		{
			IsKeyboardShown = !IsKeyboardShown;
		}

		public bool HideSoftInputFromWindow (IBinder windowToken, HideSoftInputFlags flags)
		{
			bool wasShown = IsKeyboardShown;
			IsKeyboardShown = false;
			return wasShown;
		}
	}

	[Flags]
	public enum ShowFlags
	{
		Implicit = 1,
		Forced = 2,
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
		ImplicitOnly = 1,
		NotAlways = 2,
	}

	public enum ImeAction
	{
		Unspecified = 0,
		None = 1,
		Go = 2,
		Search = 3,
		Send = 4,
		Next = 5,
		Done = 6,
	}
}
