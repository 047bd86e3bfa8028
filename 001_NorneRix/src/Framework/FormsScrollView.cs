/*
 * Keeps the last offset reported through OnScroll and raises Scrolled only when that offset
 * actually changes.
 */
using System;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class FormsScrollView : ScrollView
    {
        private Point _offset = new Point(0, 0);

        public Point ContentOffset
        {
            get
            {
                return _offset;
            }
        }

        public void OnScroll(Point offset)
        {
            // Reporting the same X and Y twice returns early, so listeners see no duplicate
            // events.
            if(_offset.X == offset.X && _offset.Y == offset.Y)
            {
                return;
            }

            _offset = offset;

            if(Scrolled != null)
            {
                // Listeners get null event arguments and must read ContentOffset instead.
                Scrolled(this, null);
            }
        }

        public FormsScrollView()
        {
        }


        public event EventHandler Scrolled;
    }
}
