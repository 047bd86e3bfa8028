// Stands in for Mono.Android's Android.Views.MotionEvent (android.view.MotionEvent): one touch event
// of one pointer, at a point in the receiving view's coordinates and on the screen.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed class MotionEvent : Java.Lang.Object
	{
		float x, y;

		MotionEvent (long downTime, long eventTime, MotionEventActions action, float x, float y)
		{
			DownTime = downTime;
			EventTime = eventTime;
			Action = action;
			this.x = x;
			this.y = y;
			RawX = x;
			RawY = y;
		}

		// A new event; x and y are screen (and window) coordinates until a view offsets them.
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
		{
			return new MotionEvent (downTime, eventTime, action, x, y);
		}

		public long DownTime { get; private set; }
		public long EventTime { get; private set; }

		public MotionEventActions Action { get; private set; }

		// The action without the pointer index bits.
		public MotionEventActions ActionMasked {
			get { return (MotionEventActions) ((int) Action & (int) MotionEventActions.Mask); }
		}

		public int PointerCount {
			get { return 1; }
		}

		public int GetPointerId (int pointerIndex)
		{
			return pointerIndex;
		}

		public float GetX ()
		{
			return x;
		}

		public float GetY ()
		{
			return y;
		}

		public float RawX { get; private set; }
		public float RawY { get; private set; }

		public void OffsetLocation (float deltaX, float deltaY)
		{
			x += deltaX;
			y += deltaY;
		}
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
	}
}
