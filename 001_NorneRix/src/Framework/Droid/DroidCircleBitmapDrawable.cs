/*
 * Draws an oval that fills the base class's Rect using its Paint, which gives a circle when that
 * Rect is square.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace NorneRix.Framework.Droid
{
    public class DroidCircleBitmapDrawable : DroidBitmapDrawable
    {
        public DroidCircleBitmapDrawable(Bitmap bitmap, int viewWidth, int viewHeight) : base(bitmap, viewWidth, viewHeight)
        {
        }

        public override void Draw(Canvas canvas)
        {
            canvas.DrawOval(Rect, Paint);
        }

    }
}
