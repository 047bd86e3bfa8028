using Android.Graphics;
using Android.Graphics.Drawables;

namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// Draws a bitmap filling a view of the given size: Rect is the part of the bitmap (in its own
	/// pixels) with the view's proportions, centred, and Paint draws it. Subclasses draw it in their
	/// shape.
	/// </summary>
	public class DroidBitmapDrawable : Drawable
	{
		readonly Bitmap bitmap;

		public DroidBitmapDrawable(Bitmap bitmap, int viewWidth, int viewHeight)
		{
			this.bitmap = bitmap;
			Paint = new Paint { AntiAlias = true };
			ViewWidth = viewWidth;
			ViewHeight = viewHeight;
			UpdateRect();
		}

		protected RectF Rect { get; private set; }

		protected Paint Paint { get; private set; }

		protected int ViewWidth { get; private set; }

		protected int ViewHeight { get; private set; }

		public override int IntrinsicWidth
		{
			get { return bitmap.Width; }
		}

		public override int IntrinsicHeight
		{
			get { return bitmap.Height; }
		}

		public void SetViewSize(int width, int height)
		{
			if (width == ViewWidth && height == ViewHeight)
				return;
			ViewWidth = width;
			ViewHeight = height;
			OnViewSizeChanged();
		}

		protected virtual void OnViewSizeChanged()
		{
			UpdateRect();
		}

		public override void Draw(Canvas canvas)
		{
			canvas.DrawBitmap(bitmap, 0, 0, Paint);
		}

		void UpdateRect()
		{
			float width = bitmap.Width, height = bitmap.Height;
			if (ViewWidth > 0 && ViewHeight > 0)
			{
				var scale = System.Math.Min(bitmap.Width / (float)ViewWidth, bitmap.Height / (float)ViewHeight);
				width = ViewWidth * scale;
				height = ViewHeight * scale;
			}
			float left = (bitmap.Width - width) / 2, top = (bitmap.Height - height) / 2;
			Rect = new RectF(left, top, left + width, top + height);
		}
	}
}
