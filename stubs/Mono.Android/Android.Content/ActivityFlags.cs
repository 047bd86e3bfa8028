// Stands in for Mono.Android's Android.Content.ActivityFlags (the FLAG_ACTIVITY_* of
// android.content.Intent), with Android's values.
using System;

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags
	{
		ClearTop = 0x04000000,
		NewTask = 0x10000000,
		SingleTop = 0x20000000,
		NoHistory = 0x40000000,
	}
}
