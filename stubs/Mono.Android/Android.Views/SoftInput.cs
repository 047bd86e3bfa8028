// Stands in for Mono.Android's Android.Views.SoftInput (a window's soft input mode: the keyboard's
// state and how the window adjusts to it), with Android's values.
using System;

namespace Android.Views
{
	[Flags]
	public enum SoftInput
	{
		StateAlwaysVisible = 5,
		AdjustResize = 16,
		AdjustPan = 32,
		AdjustNothing = 48,
	}
}
