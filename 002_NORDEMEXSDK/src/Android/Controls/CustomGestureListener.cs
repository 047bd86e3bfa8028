using System;
using Android.Views;

namespace NORDEMEX.SDK.Android.Controls
{
    /// <summary>
    /// Turns the gestures a GestureDetector finds into events: a fling becomes a swipe in its main
    /// direction, a single tap a tap, a scroll a pan and a long press a long press.
    /// </summary>
    public class CustomGestureListener : Java.Lang.Object, GestureDetector.IOnGestureListener
    {
        // A fling counts as a swipe once it covers this many pixels at this many pixels a second.
        private const int SwipeThreshold = 100;
        private const int SwipeVelocityThreshold = 100;

        public event EventHandler OnSwipeLeft;
        public event EventHandler OnSwipeRight;
        public event EventHandler OnSwipeTop;
        public event EventHandler OnSwipeDown;
        public event EventHandler<MotionEventArgs> OnTap;
        public event EventHandler<MotionEventArgs> OnPan;
        public event EventHandler<MotionEventArgs> OnLongPress_;

        /// <summary>
        /// Takes every gesture, so the detector goes on to report its taps, scrolls and flings.
        /// </summary>
        public bool OnDown(MotionEvent e)
        {
            return true;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            var deltaX = e2.GetX() - e1.GetX();
            var deltaY = e2.GetY() - e1.GetY();
            EventHandler swipe = null;
            if (Math.Abs(deltaX) > Math.Abs(deltaY))
            {
                if (Math.Abs(deltaX) > SwipeThreshold && Math.Abs(velocityX) > SwipeVelocityThreshold)
                    swipe = deltaX > 0 ? OnSwipeRight : OnSwipeLeft;
            }
            else if (Math.Abs(deltaY) > SwipeThreshold && Math.Abs(velocityY) > SwipeVelocityThreshold)
            {
                swipe = deltaY > 0 ? OnSwipeDown : OnSwipeTop;
            }
            if (swipe == null)
                return false;
            swipe(this, EventArgs.Empty);
            return true;
        }

        public void OnLongPress(MotionEvent e)
        {
            var handler = OnLongPress_;
            if (handler != null)
                handler(this, new MotionEventArgs(e, e));
        }

        /// <summary>
        /// E1 is the down event that started the scroll and E2 the current one.
        /// </summary>
        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            var handler = OnPan;
            if (handler != null)
                handler(this, new MotionEventArgs(e1, e2));
            return true;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            var handler = OnTap;
            if (handler != null)
                handler(this, new MotionEventArgs(e, e));
            return true;
        }
    }
}
