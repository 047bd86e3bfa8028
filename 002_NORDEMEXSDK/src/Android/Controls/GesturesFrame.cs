/*
 * Android renderer that turns raw touches on a GesturesFrame into tap, long-press, pan and swipe
 * calls on the shared element. Touch and generic-motion events feed a GestureDetector, whose
 * listener raises the events handled here; each handler casts Element to GesturesFrame and
 * forwards values normalized to the view size. Pan state lives in two fields: the first pan event
 * reports Started, later ones Moved, and lifting the same pointer reports Ended and clears them. A
 * swipe counts as two-finger when a secondary pointer was lifted within the previous 100 ms.
 */
#region using

using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

#endregion

[assembly: ExportRenderer(typeof(GesturesFrame), typeof(NORDEMEX.SDK.Android.Controls.GesturesFrameRenderer))]

namespace NORDEMEX.SDK.Android.Controls
{
    /// <summary>
    /// Represents motion down of a touch event.
    /// </summary>
    public class MotionEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MotionEventArgs(MotionEvent e1, MotionEvent e2)
        {
            // The pan handler treats E1 as the gesture's starting event and E2 as the latest one.
            E1 = e1;
            E2 = e2;
        }

        /// <summary>
        /// Motion.
        /// </summary>
        public MotionEvent E1 { get; private set; }

        /// <summary>
        /// Motion.
        /// </summary>
        public MotionEvent E2 { get; private set; }
    }

    /// <summary>
    /// A renderer that enables double tap and long press.
    /// </summary>
    public class GesturesFrameRenderer : FrameRenderer
    {
        // Listener for detecting.
        private readonly CustomGestureListener _listener;
        // Detector for detecting.
        private readonly GestureDetector _detector;
        // Panning start event.
        private MotionEvent panningStartEvent;
        // Panning last event.
        private MotionEvent panningLastEvent;
        /// <summary>
        /// The last time tha two fingers event was registered.
        /// </summary>
        private DateTime lastTimeTwoFingers;

        /// <summary>
        /// Constructor.
        /// </summary>
        public GesturesFrameRenderer()
        {
            // Initialize.
            _listener = new CustomGestureListener();
            // The detector passes recognized gestures to _listener, whose events are subscribed in
            // OnElementChanged.
            _detector = new GestureDetector(_listener);
        }

        /// <summary>
        /// Listen the event that elements changed.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);

            // Unsubscribe.
            if (e.NewElement == null)
            {
                // Runs when the renderer loses its element, so gestures no longer reach a detached
                // frame.
                GenericMotion -= HandleGenericMotion;
                Touch -= HandleTouch;
                _listener.OnSwipeLeft -= HandleOnSwipeLeft;
                _listener.OnSwipeRight -= HandleOnSwipeRight;
                _listener.OnSwipeTop -= HandleOnSwipeTop;
                _listener.OnSwipeDown -= HandleOnSwipeDown;
                _listener.OnTap -= HandleOnTap;
                _listener.OnPan -= HandleOnPan;
                _listener.OnLongPress_ -= HandleOnLongPress;
            }

            // Subscribe.
            if (e.OldElement == null)
            {
                // When one element replaces another, both branches are skipped and the existing
                // subscriptions stay; the handlers read Element at call time.
                GenericMotion += HandleGenericMotion;
                Touch += HandleTouch;
                _listener.OnSwipeLeft += HandleOnSwipeLeft;
                _listener.OnSwipeRight += HandleOnSwipeRight;
                _listener.OnSwipeTop += HandleOnSwipeTop;
                _listener.OnSwipeDown += HandleOnSwipeDown;
                _listener.OnTap += HandleOnTap;
                _listener.OnPan += HandleOnPan;
                _listener.OnLongPress_ += HandleOnLongPress;
            }
        }

        private void HandleTouch(object sender, TouchEventArgs e)
        {
            // Handle the event.
            _detector.OnTouchEvent(e.Event);

            // If cancelled and has handled.
            var isOnActionUp = (e.Event.Action == MotionEventActions.Up);
            // Only a lift of the pointer that began the pan ends it; another finger lifting leaves
            // the pan running.
            if (isOnActionUp && panningStartEvent != null &&
                panningStartEvent.GetPointerId(0) == e.Event.GetPointerId(0))
            {
                var frame = (GesturesFrame)Element;
                var deltaX = panningLastEvent.GetX() - panningStartEvent.GetX();
                var deltaY = panningLastEvent.GetY() - panningStartEvent.GetY();
                // Deltas become fractions of the view size: start x 100, last x 300 and Width 400
                // give 0.5.
                deltaX /= Width;
                deltaY /= Height;
                frame.OnPan(GesturesFrame.EventStage.Ended, deltaX, deltaY);
                // Clearing the start event makes the next pan callback report Started again.
                panningStartEvent = panningLastEvent = null;
            }

            //test if 2 finger was registered
            if (e.Event.ActionMasked == MotionEventActions.PointerUp)
            {
                // PointerUp is a non-primary finger lifting; the swipe handlers compare against
                // this time.
                lastTimeTwoFingers = DateTime.Now;
            }
        }

        private void HandleGenericMotion(object sender, GenericMotionEventArgs e)
        {
            // Handle the event.
            _detector.OnTouchEvent(e.Event);
        }

        private void HandleOnPan(object sender, MotionEventArgs e)
        {
            var frame = (GesturesFrame)Element;
            // Tested before the fields are overwritten; the deltas are totals since E1, not steps
            // since the previous callback.
            var isStart = panningStartEvent == null;
            panningStartEvent = e.E1;
            panningLastEvent = e.E2;
            var deltaX = (e.E2.GetX() - e.E1.GetX()) / Width;
            var deltaY = (e.E2.GetY() - e.E1.GetY()) / Height;
            if (isStart)
            {
                frame.OnPan(GesturesFrame.EventStage.Started, deltaX, deltaY);
            }
            else
            {
                frame.OnPan(GesturesFrame.EventStage.Moved, deltaX, deltaY);
            }
        }

        // Handle the event that tapped on the frame.
        void HandleOnTap(object sender, MotionEventArgs e)
        {
            var frame = (GesturesFrame)Element;
            // Padding is in density-independent units, so it is scaled to pixels: padding left 10
            // at density 2 shifts x by 20 pixels.
            var x = e.E1.GetX() - frame.Padding.Left * Resources.DisplayMetrics.Density;
            var y = e.E1.GetY() - frame.Padding.Top * Resources.DisplayMetrics.Density;
            var width = Width - frame.Padding.HorizontalThickness * Resources.DisplayMetrics.Density;
            var height = Height - (frame.Padding.VerticalThickness * Resources.DisplayMetrics.Density);
            // Taps that land in the padding are ignored; inside, x and y become 0 to 1 fractions
            // of the content area, so x 180 across a 360-pixel width gives 0.5.
            if (x >= 0 && y >= 0 && x < width && y < height)
            {
                x /= width;
                y /= height;
                frame.OnTap((float)x, (float)y);
            }
        }

        // Handle the event that long pressed on the frame.
        void HandleOnLongPress(object sender, MotionEventArgs e)
        {
            var frame = (GesturesFrame)Element;
            // Same padding conversion and bounds check as the tap handler, reported through
            // OnLongPress.
            var x = e.E1.GetX() - frame.Padding.Left * Resources.DisplayMetrics.Density;
            var y = e.E1.GetY() - frame.Padding.Top * Resources.DisplayMetrics.Density;
            var width = Width - frame.Padding.HorizontalThickness * Resources.DisplayMetrics.Density;
            var height = Height - (frame.Padding.VerticalThickness * Resources.DisplayMetrics.Density);
            if (x >= 0 && y >= 0 && x < width && y < height)
            {
                x /= width;
                y /= height;
                frame.OnLongPress((float)x, (float)y);
            }
        }

        private void HandleOnSwipeLeft(object sender, EventArgs e)
        {
            var frame = (GesturesFrame)Element;
            // A swipe within 100 ms of a second finger lifting reports 2 fingers, otherwise 1; the
            // other swipe handlers use the same rule.
            frame.OnSwipeLeft(((DateTime.Now - lastTimeTwoFingers).TotalMilliseconds < 100) ? 2 : 1);
        }

        private void HandleOnSwipeRight(object sender, EventArgs e)
        {
            var frame = (GesturesFrame)Element;
            frame.OnSwipeRight(((DateTime.Now - lastTimeTwoFingers).TotalMilliseconds < 100) ? 2 : 1);
        }

        private void HandleOnSwipeTop(object sender, EventArgs e)
        {
            var frame = (GesturesFrame)Element;
            frame.OnSwipeTop(((DateTime.Now - lastTimeTwoFingers).TotalMilliseconds < 100) ? 2 : 1);
        }

        private void HandleOnSwipeDown(object sender, EventArgs e)
        {
            var frame = (GesturesFrame)Element;
            frame.OnSwipeDown(((DateTime.Now - lastTimeTwoFingers).TotalMilliseconds < 100) ? 2 : 1);
        }
    }
}
