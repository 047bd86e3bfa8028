/*
 * A horizontal scroll view that raises Scrolled with the new horizontal offset in pixels after the
 * base handling of each scroll change. The vertical values are ignored, and nothing is raised when
 * no one subscribes.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace NorneRix.Framework.Droid
{
    public class DroidHorizontalScrollView : HorizontalScrollView
    {
        public class ScrollChangedEventArgs : EventArgs
        {
            public int Offset
            { get; set; }
        }

        public event EventHandler<ScrollChangedEventArgs> Scrolled;


        public DroidHorizontalScrollView(Context context) : base(context)
        {
        }

        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);

            if (Scrolled != null)
            {
                Scrolled(this, new ScrollChangedEventArgs { Offset = l });
            }
        }
    }
}
