using System;

using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using NORDEMEX.SDK.Android.Controls;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using Xamarin;
using Android.Content.Res;

[assembly: ExportRenderer(typeof(PagingScrollView), typeof(NORDEMEX.SDK.Android.Controls.PagingScrollViewRenderer))]

namespace NORDEMEX.SDK.Android.Controls
{
    /// <summary>
    /// A scroll view renderer that paging by one screen each time the finger lift, not
    /// like the one in Xamarin, that keeps scrolling very fast even after the finger
    /// lift off.
    /// </summary>
    public class PagingScrollViewRenderer : ScrollViewRenderer
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PagingScrollViewRenderer()
        {
            // Use smooth scroll to implement this behavior.
            SmoothScrollingEnabled = true;
        }

        /// <summary>
        /// Implement the paging behavior by Touch event.
        /// </summary>
        /// <param name="evt">Touch event.</param>
        /// <returns>True if the event is handled.</returns>
        public override bool OnTouchEvent(MotionEvent evt)
        {
            // The base handler still runs so dragging works; only the finger lift is overridden.
            var isHandled = base.OnTouchEvent(evt);
            if (evt.Action == MotionEventActions.Up)
            {
                var scrollY = ScrollY;
                var height = Height;
                var contentHeight = GetChildAt(0).Height;
                // Integer division rounds to the nearest page: height 800, scrollY 1300 gives
                // (1300+400)/800 = 2, so it snaps to 1600.
                var currentScreen = (scrollY + height / 2) / height;
                var nextScrollY = currentScreen * height;
                SmoothScrollTo(0, nextScrollY);
                // Consumes the lift so the base fling does not keep scrolling past the snapped
                // page.
                return true;
            }
            return isHandled;
        }
    }
}
