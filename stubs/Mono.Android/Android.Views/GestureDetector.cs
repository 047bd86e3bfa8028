// Stands in for Mono.Android's Android.Views.GestureDetector (android.view.GestureDetector): turns a
// stream of touch events into gestures for its listener: down, tap, long press, scroll and fling.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/GestureDetector", DoNotGenerateAcw = true)]
	public class GestureDetector : Java.Lang.Object
	{
		// Android's defaults at density 1: the slop a finger may move before it scrolls, the hold
		// time of a long press, the velocity (px/s) a lift must have to fling.
		const float TouchSlop = 8;
		const long LongPressTimeoutMs = 500;
		const float MinimumFlingVelocity = 50;

		readonly IOnGestureListener listener;
		MotionEvent downEvent;
		float lastX, lastY;
		bool scrolling, longPressed;

		public GestureDetector (IOnGestureListener listener)
		{
			this.listener = listener;
		}

		public bool OnTouchEvent (MotionEvent e)
		{
			switch (e.ActionMasked) {
			case MotionEventActions.Down:
				downEvent = e;
				lastX = e.GetX ();
				lastY = e.GetY ();
				scrolling = longPressed = false;
				return listener.OnDown (e);
			case MotionEventActions.Move:
				if (downEvent == null || longPressed)
					return false;
				if (!scrolling) {
					if (Math.Abs (e.GetX () - downEvent.GetX ()) <= TouchSlop && Math.Abs (e.GetY () - downEvent.GetY ()) <= TouchSlop)
						return CheckLongPress (downEvent, e);
					scrolling = true;
				}
				bool handled = listener.OnScroll (downEvent, e, lastX - e.GetX (), lastY - e.GetY ());
				lastX = e.GetX ();
				lastY = e.GetY ();
				return handled;
			case MotionEventActions.Up:
				if (downEvent == null)
					return false;
				var down = downEvent;
				downEvent = null;
				if (longPressed)
					return false;
				if (!scrolling)
					return CheckLongPress (down, e) || listener.OnSingleTapUp (e);
				float seconds = Math.Max (e.EventTime - down.EventTime, 1) / 1000f;
				float velocityX = (e.GetX () - down.GetX ()) / seconds, velocityY = (e.GetY () - down.GetY ()) / seconds;
				if (Math.Abs (velocityX) > MinimumFlingVelocity || Math.Abs (velocityY) > MinimumFlingVelocity)
					return listener.OnFling (down, e, velocityX, velocityY);
				return false;
			case MotionEventActions.Cancel:
				downEvent = null;
				return false;
			}
			return false;
		}

		// A finger held still past the timeout is a long press (noticed at its next event).
		bool CheckLongPress (MotionEvent down, MotionEvent e)
		{
			if (e.EventTime - down.EventTime < LongPressTimeoutMs)
				return false;
			longPressed = true;
			listener.OnLongPress (down);
			return true;
		}

		[Register ("android/view/GestureDetector$OnGestureListener", "", "Android.Views.GestureDetector/IOnGestureListenerInvoker")]
		public interface IOnGestureListener : IJavaObject
		{
			bool OnDown (MotionEvent e);
			bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			void OnLongPress (MotionEvent e);
			bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress (MotionEvent e);
			bool OnSingleTapUp (MotionEvent e);
		}
	}
}
