// Stands in for Mono.Android's Android.Graphics.Canvas (android.graphics.Canvas). Nothing is drawn
// here: a canvas keeps only its clip rectangle, saved and restored with Save/Restore.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
	public class Canvas : Java.Lang.Object
	{
		readonly Stack<Rect> saved = new Stack<Rect> ();
		Rect clip = new Rect ();

		public Canvas ()
		{
		}

		protected Canvas (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public bool GetClipBounds (Rect bounds)
		{
			bounds.Set (clip.Left, clip.Top, clip.Right, clip.Bottom);
			return clip.Right > clip.Left && clip.Bottom > clip.Top;
		}

		public bool ClipRect (Rect rect)
		{
			// The clip is replaced here; Android intersects the new rectangle with the current
			// clip.
			clip = new Rect (rect.Left, rect.Top, rect.Right, rect.Bottom);
			return true;
		}

		public bool ClipPath (Path path)
		{
			// The path is ignored and the clip is left unchanged.
			return true;
		}

		public int Save ()
		{
			saved.Push (new Rect (clip.Left, clip.Top, clip.Right, clip.Bottom));
			return saved.Count;
		}

		public void Restore ()
		{
			// Restore with nothing saved throws InvalidOperationException from Stack here; Android
			// throws IllegalStateException.
			clip = saved.Pop ();
		}

		public void DrawPath (Path path, Paint paint)
		{
		}

		public void DrawCircle (float cx, float cy, float radius, Paint paint)
		{
		}

		public void DrawRect (RectF rect, Paint paint)
		{
		}

		public void DrawOval (RectF oval, Paint paint)
		{
		}

		public void DrawBitmap (Bitmap bitmap, float left, float top, Paint paint)
		{
		}

		public void DrawRect (Rect rect, Paint paint)
		{
		}

		public void DrawOval (Rect oval, Paint paint)
		{
		}

		public void DrawRoundRect (RectF rect, float rx, float ry, Paint paint)
		{
		}

		public void DrawText (string text, float x, float y, Paint paint)
		{
		}

		// The clip, in the canvas's translated coordinates.
		public Rect ClipBounds {
			get {
				var bounds = new Rect ();
				GetClipBounds (bounds);
				return bounds;
			}
		}

		public void Translate (float dx, float dy)
		{
			clip = new Rect (clip.Left - (int) dx, clip.Top - (int) dy, clip.Right - (int) dx, clip.Bottom - (int) dy);
		}
	}
}
