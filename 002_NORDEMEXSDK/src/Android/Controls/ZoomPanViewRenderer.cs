/*
 * Android renderer for ZoomPanView. It feeds every touch to a ScaleGestureDetector, which calls
 * back into this class during a pinch.
 */
using Android.Views;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ZoomPanView), typeof(NORDEMEX.SDK.Android.Controls.ZoomPanViewRenderer))]

namespace NORDEMEX.SDK.Android.Controls
{
    /// <summary>
    /// Zooms the view by a pinch: each scale of the fingers' span multiplies its ZoomFactor.
    /// </summary>
    public class ZoomPanViewRenderer : VisualElementRenderer<ZoomPanView>, ScaleGestureDetector.IOnScaleGestureListener
    {
        readonly ScaleGestureDetector detector;

        public ZoomPanViewRenderer()
        {
            detector = new ScaleGestureDetector(Context, this);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Claiming the Down event is what keeps Android sending the following Move events to
            // the detector.
            return detector.OnTouchEvent(e) || e.ActionMasked == MotionEventActions.Down;
        }

        public bool OnScale(ScaleGestureDetector detector)
        {
            // ScaleFactor is relative to the previous scale event, so the changes compound:
            // ZoomFactor 2 with factors 1.1 and then 1.1 becomes 2.42.
            Element.ZoomFactor *= detector.ScaleFactor;
            // Returning true marks the event handled, so the next factor is measured from this
            // point.
            return true;
        }

        public bool OnScaleBegin(ScaleGestureDetector detector)
        {
            return true;
        }

        public void OnScaleEnd(ScaleGestureDetector detector)
        {
        }
    }
}
