// Stands in for Mono.Android's Android.OS.PowerManager (android.os.PowerManager), the system's
// "power" service: wake locks that keep the phone (and, full, its screen) awake while held.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/PowerManager", DoNotGenerateAcw = true)]
	public sealed class PowerManager : Java.Lang.Object
	{
		public WakeLock NewWakeLock (WakeLockFlags levelAndFlags, string tag)
		{
			return new WakeLock (levelAndFlags, tag);
		}

		[Register ("android/os/PowerManager$WakeLock", DoNotGenerateAcw = true)]
		public sealed class WakeLock : Java.Lang.Object
		{
			int count;

			internal WakeLock (WakeLockFlags flags, string tag)
			{
				Flags = flags;
				Tag = tag;
			}

			public WakeLockFlags Flags { get; private set; }
			public string Tag { get; private set; }

			// Counted, as on Android: held until released as often as acquired.
			public bool IsHeld {
				get { return count > 0; }
			}

			public void Acquire ()
			{
				count++;
			}

			public void Release ()
			{
				if (count == 0)
					throw new Java.Lang.RuntimeException ("WakeLock under-locked " + Tag);
				count--;
			}
		}
	}

	[Flags]
	public enum WakeLockFlags
	{
		Partial = 1,
		ScreenDim = 6,
		ScreenBright = 10,
		Full = 26,
	}
}
