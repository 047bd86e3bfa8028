/*
 * Draws the base class's paint into Rect as a rounded rectangle, so the bitmap appears with
 * clipped corners. The corner radius is converted from view size into the drawable's intrinsic
 * size when it draws, and changes to the radius or the view size redraw it.
 */
using Android.Graphics;
using System;

namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// Draws given bitmap that will be stretched proportionally to given view size and clipped with rounded corners.
	/// </summary>
	public class DroidRoundedBitmapDrawable : DroidBitmapDrawable
	{
		private float _radius;

		public DroidRoundedBitmapDrawable (Bitmap bitmap, int viewWidth, int viewHeight, float radius) :
			base(bitmap, viewWidth, viewHeight)
		{
			_radius = radius;
		}

		public override void Draw(Canvas canvas)
		{
			var radius = GetScaledRadius ();
			canvas.DrawRoundRect(Rect, radius, radius, Paint);
		}

		protected override void OnViewSizeChanged ()
		{
			base.OnViewSizeChanged ();

			InvalidateSelf ();
		}

		public float Radius {
			get {
				return _radius;
			}
			set {
				if (_radius == value) {
					return;
				}
				_radius = value;

				InvalidateSelf ();
			}
		}

		private float GetScaledRadius()
		{
			// If the view size is not yet known, the radius is used unscaled.
			if (ViewWidth <= 0 || ViewHeight <= 0) {
				return _radius;
			}

			var scaleX = IntrinsicWidth / (double)ViewWidth;
			var scaleY = IntrinsicHeight / (double)ViewHeight;

			// Example: intrinsic 200x100 and view 100x100 give scales of 2 and 1. The smaller
			// scale, 1, is used, so the radius is unchanged.
			return (float)Math.Min (scaleX, scaleY) * _radius;
		}
	}
}
