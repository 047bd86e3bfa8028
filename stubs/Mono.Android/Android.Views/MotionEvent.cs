// Stands in for Mono.Android's Android.Views.MotionEvent (android.view.MotionEvent): one touch event
// of one pointer or more, at points in the receiving view's coordinates (the first also on the
// screen).
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed class MotionEvent : Java.Lang.Object
	{
		readonly int[] ids;
		readonly float[] xs, ys;

		MotionEvent (long downTime, long eventTime, MotionEventActions action, int[] ids, float[] xs, float[] ys)
		{
			DownTime = downTime;
			EventTime = eventTime;
			Action = action;
			this.ids = ids;
			this.xs = xs;
			this.ys = ys;
			RawX = xs [0];
			RawY = ys [0];
		}

		// An event of several pointers (fingers); a pointer's index in the action bits is the one
		// that went down or up.
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, int pointerCount, int[] pointerIds, PointerCoords[] pointerCoords,
			int metaState, float xPrecision, float yPrecision, int deviceId, Edge edgeFlags, InputSourceType source, MotionEventFlags flags)
		{
			var ids = new int[pointerCount];
			var xs = new float[pointerCount];
			var ys = new float[pointerCount];
			for (int i = 0; i < pointerCount; i++) {
				ids [i] = pointerIds [i];
				xs [i] = pointerCoords [i].X;
				ys [i] = pointerCoords [i].Y;
			}
			return new MotionEvent (downTime, eventTime, action, ids, xs, ys);
		}

		public long DownTime { get; private set; }
		public long EventTime { get; private set; }

		public MotionEventActions Action { get; private set; }

		// The action without the pointer index bits.
		public MotionEventActions ActionMasked {
			get { return (MotionEventActions) ((int) Action & (int) MotionEventActions.Mask); }
		}

		public int PointerCount {
			get { return ids.Length; }
		}

		public int GetPointerId (int pointerIndex)
		{
			return ids [pointerIndex];
		}

		public float GetX ()
		{
			return xs [0];
		}

		public float GetY ()
		{
			return ys [0];
		}

		public float GetX (int pointerIndex)
		{
			return xs [pointerIndex];
		}

		public float GetY (int pointerIndex)
		{
			return ys [pointerIndex];
		}

		public float RawX { get; private set; }
		public float RawY { get; private set; }

		public void OffsetLocation (float deltaX, float deltaY)
		{
			for (int i = 0; i < ids.Length; i++) {
				xs [i] += deltaX;
				ys [i] += deltaY;
			}
		}

		[Register ("android/view/MotionEvent$PointerCoords", DoNotGenerateAcw = true)]
		public sealed class PointerCoords : Java.Lang.Object
		{
			public float X { get; set; }
			public float Y { get; set; }
		}
	}

	public enum Edge
	{
	}

	public enum InputSourceType
	{
		Touchscreen = 4098,
	}

	public enum MotionEventFlags
	{
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
		Outside = 4,
		PointerDown = 5,
		PointerUp = 6,
		Mask = 255,
		PointerIndexShift = 8,
	}
}
