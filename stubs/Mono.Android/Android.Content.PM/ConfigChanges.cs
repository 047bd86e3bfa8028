// Stands in for Mono.Android's Android.Content.PM.ConfigChanges (an activity's
// android:configChanges), with Android's values.
using System;

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		KeyboardHidden = 0x20,
		Orientation = 0x80,
		ScreenSize = 0x400,
	}
}
