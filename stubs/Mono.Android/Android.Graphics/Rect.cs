// Stands in for Mono.Android's Android.Graphics.Rect and RectF (android.graphics.Rect, RectF):
// rectangles given by their left, top, right and bottom edges.
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Rect", DoNotGenerateAcw = true)]
	public sealed class Rect : Java.Lang.Object
	{
		public Rect ()
		{
		}

		public Rect (int left, int top, int right, int bottom)
		{
			Set (left, top, right, bottom);
		}

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }

		public void Set (int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		// Moves the edges in by dx and dy (out when negative).
		public int Width ()
		{
			return Right - Left;
		}

		public int Height ()
		{
			return Bottom - Top;
		}

		public void Inset (int dx, int dy)
		{
			Left += dx;
			Top += dy;
			Right -= dx;
			Bottom -= dy;
		}

		public bool Contains (int x, int y)
		{
			return Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
		}
	}

	/// <summary>
	/// RectF has no parameterless constructor, Width or Height here, unlike Mono.Android.
	/// </summary>
	[Register ("android/graphics/RectF", DoNotGenerateAcw = true)]
	public class RectF : Java.Lang.Object
	{
		public RectF (float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public float Left { get; set; }
		public float Top { get; set; }
		public float Right { get; set; }
		public float Bottom { get; set; }

		public void Inset (float dx, float dy)
		{
			Left += dx;
			Top += dy;
			Right -= dx;
			Bottom -= dy;
		}

		public bool Contains (float x, float y)
		{
			return Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
		}
	}
}
