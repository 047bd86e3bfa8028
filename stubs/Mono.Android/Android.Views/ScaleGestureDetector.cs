// Stands in for Mono.Android's Android.Views.ScaleGestureDetector (android.view.ScaleGestureDetector):
// turns two or more fingers moving apart or together into a pinch for its listener: it begins when a
// second finger goes down, each move scales by the fingers' span over the span at the last scale the listener took, and it ends
// when a finger goes up. The span is the fingers' mean distance from their focus (their centre).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ScaleGestureDetector", DoNotGenerateAcw = true)]
	public class ScaleGestureDetector : Java.Lang.Object
	{
		readonly IOnScaleGestureListener listener;
		bool inProgress;

		public ScaleGestureDetector (Context context, IOnScaleGestureListener listener)
		{
			this.listener = listener;
		}

		float currentSpan, previousSpan;

		public float ScaleFactor {
			get { return previousSpan > 0 ? currentSpan / previousSpan : 1; }
		}

		public bool OnTouchEvent (MotionEvent e)
		{
			var action = e.ActionMasked;
			bool up = action == MotionEventActions.PointerUp || action == MotionEventActions.Up || action == MotionEventActions.Cancel;
			if (inProgress && up) {
				inProgress = false;
				listener.OnScaleEnd (this);
				return true;
			}
			if (e.PointerCount < 2 || up)
				return false;
			float focusX = 0, focusY = 0, span = 0;
			for (int i = 0; i < e.PointerCount; i++) {
				focusX += e.GetX (i) / e.PointerCount;
				focusY += e.GetY (i) / e.PointerCount;
			}
			for (int i = 0; i < e.PointerCount; i++)
				span += (float) Math.Sqrt (Math.Pow (e.GetX (i) - focusX, 2) + Math.Pow (e.GetY (i) - focusY, 2)) * 2 / e.PointerCount;
			currentSpan = span;
			if (!inProgress) {
				previousSpan = span;
				inProgress = listener.OnScaleBegin (this);
			} else if (action == MotionEventActions.Move && listener.OnScale (this)) {
				previousSpan = span;
			}
			return true;
		}

		[Register ("android/view/ScaleGestureDetector$OnScaleGestureListener", "", "Android.Views.ScaleGestureDetector/IOnScaleGestureListenerInvoker")]
		public interface IOnScaleGestureListener : IJavaObject
		{
			bool OnScale (ScaleGestureDetector detector);
			bool OnScaleBegin (ScaleGestureDetector detector);
			void OnScaleEnd (ScaleGestureDetector detector);
		}
	}
}
