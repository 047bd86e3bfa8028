// Stands in for Mono.Android's Android.Util.TypedValue and ComplexUnitType (android.util.TypedValue):
// a dimension in a unit as pixels on a display (the stand-in phone's font scale is 1, so sp = dp).
using System;
using Android.Runtime;

namespace Android.Util
{
	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2,
		Pt = 3,
		In = 4,
		Mm = 5,
	}

	[Register ("android/util/TypedValue", DoNotGenerateAcw = true)]
	public class TypedValue : Java.Lang.Object
	{
		const float Xdpi = 480;

		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit) {
			case ComplexUnitType.Dip:
			case ComplexUnitType.Sp:
				return value * metrics.Density;
			case ComplexUnitType.Pt:
				return value * Xdpi / 72;
			case ComplexUnitType.In:
				return value * Xdpi;
			case ComplexUnitType.Mm:
				return value * Xdpi / 25.4f;
			default:
				return value;
			}
		}
	}

	// Stands in for android.util.StateSet: the state set that matches every state.
	[Register ("android/util/StateSet", DoNotGenerateAcw = true)]
	public class StateSet : Java.Lang.Object
	{
		public static readonly int[] WildCard = new int[0];
	}

	// Stands in for android.util.Log: the app's log lines go to the trace.
	[Register ("android/util/Log", DoNotGenerateAcw = true)]
	public sealed class Log : Java.Lang.Object
	{
		public static int Verbose (string tag, string msg) { return Write ("V", tag, msg); }
		public static int Info (string tag, string msg) { return Write ("I", tag, msg); }
		public static int Warn (string tag, string msg) { return Write ("W", tag, msg); }
		public static int Error (string tag, string msg) { return Write ("E", tag, msg); }

		static int Write (string priority, string tag, string msg)
		{
			var line = priority + "/" + tag + ": " + msg;
			System.Diagnostics.Trace.WriteLine (line);
			return line.Length;
		}
	}
}
