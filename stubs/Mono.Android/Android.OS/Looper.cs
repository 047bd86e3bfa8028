// Stands in for Mono.Android's Android.OS.Looper (android.os.Looper): the message loop of a thread.
// The host has one, the main looper.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Looper", DoNotGenerateAcw = true)]
	public sealed class Looper : Java.Lang.Object
	{
		static readonly Looper mainLooper = new Looper ();

		Looper ()
		{
		}

		public static Looper MainLooper {
			get { return mainLooper; }
		}
	}
}
