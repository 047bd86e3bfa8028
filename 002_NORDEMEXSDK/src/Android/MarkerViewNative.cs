/*
 * Draws an editable marker: an ellipse or rectangle filled with MarkerColor, an optional outline
 * in HighlightColor, eight round handles on the corners and edge midpoints, and a centred icon. A
 * Down event picks the handle under the finger, or none, and records the finger and the parent's
 * frame. Each Move then recomputes a frame from that start, clamped to a minimum size and to the
 * grandparent's bounds, converts it to density-independent units and hands it to OnFrameChanged
 * rather than moving anything itself. Up or Cancel clears the handle and may raise OnDoubleTap.
 * Property setters only store the value and invalidate.
 */
using System;
using System.Drawing;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Java.Lang;
using Android.Gestures;
using NORDEMEX.SDK.Mobile.Shared;

namespace NORDEMEX.SDK.Android
{
	public class MarkerViewNative : global::Android.Views.View
	{
		/// <summary>
		/// Handle radius in dp, multiplied by the display density wherever it is drawn or
		/// hit-tested.
		/// </summary>
		public const int kHandleRadius = 12;
		/// <summary>
		/// Smallest width or height, in dp, that a handle drag may leave the frame.
		/// </summary>
		const int _kMinLayerSize= 48;


		global::Android.Graphics.Color markerColor;
		ShapeKind shape;
		global::Android.Graphics.Bitmap originalIcon, resizedIcon;
		int viewWidth, viewHeight;

		public MarkerViewNative(global::Android.Content.Context context) : base(context)
		{
			SetBackgroundColor(global::Android.Graphics.Color.Transparent);
			HandlesVisible = false;
		}

		public global::Android.Graphics.Color MarkerColor {
			get {
				return markerColor;
			}
			set
			{ 
				markerColor = value;
				Invalidate ();
			}
		}
		public ShapeKind Shape {
			get {
				return shape;
			}
			set 
			{ 
				if (shape != value)
				{
					shape = value; 
					Invalidate ();
				}
			}
		}

		/// <summary>
		/// Handle centres as fractions of width and height, indexed as selectedHandle holds them: 0
		/// to 2 are the top row from left to right, 3 and 4 the middle left and right, 5 to 7 the
		/// bottom row from left to right.
		/// </summary>
		global::Android.Graphics.PointF[] handlesPositions = new global::Android.Graphics.PointF[]{
			new global::Android.Graphics.PointF(0, 0), new global::Android.Graphics.PointF(0.5f, 0), new global::Android.Graphics.PointF(1, 0),
			new global::Android.Graphics.PointF(0, 0.5f), new global::Android.Graphics.PointF(1, 0.5f), 
			new global::Android.Graphics.PointF(0, 1), new global::Android.Graphics.PointF(0.5f, 1), new global::Android.Graphics.PointF(1, 1)
		};


		bool handlesVisible = true;
		public bool HandlesVisible {
			get {
				return handlesVisible;
			}
			set
			{
				if (handlesVisible != value)
				{
					handlesVisible = value;
					Invalidate ();
				}
			}
		}

		global::Android.Graphics.Color highlightColor = global::Android.Graphics.Color.Transparent;
		public global::Android.Graphics.Color HighlightColor
		{
			get { return highlightColor; }
			set { if (highlightColor != value) { highlightColor = value; Invalidate(); } }
		}

		bool highlighted = true;

		public bool Highlighted {
			get {
				return highlighted;
			}
			set 
			{ 
				if (highlighted != value) 
				{
					highlighted = value;
					Invalidate ();
				} 
			}
		}

		/// <summary>
		/// Null disposes and drops both bitmaps. Other data is decoded into originalIcon, and the
		/// scaled copy that is drawn is made in OnMeasure.
		/// </summary>
		public void SetIcon(byte[] data)
		{
			if (data == null)
			{
				if (originalIcon != default(global::Android.Graphics.Bitmap)) { originalIcon.Dispose(); originalIcon = null; }
				if (resizedIcon != default(global::Android.Graphics.Bitmap)) { resizedIcon.Dispose(); resizedIcon = null; }
			}
			else 
			{
				originalIcon = global::Android.Graphics.BitmapFactory.DecodeByteArray(data, 0, data.Length);
			}
			Invalidate ();
		}

		/// <summary>
		/// Takes the sizes from both specs whatever their mode, and scales the icon to fit inside
		/// half the view's width and height with its aspect ratio kept.
		/// </summary>
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			viewWidth = global::Android.Views.View.MeasureSpec.GetSize (widthMeasureSpec);
			viewHeight = global::Android.Views.View.MeasureSpec.GetSize (heightMeasureSpec);
			SetMeasuredDimension (viewWidth, viewHeight); 
			if (originalIcon != default(global::Android.Graphics.Bitmap))
			{
				if (resizedIcon == default(global::Android.Graphics.Bitmap) || (resizedIcon.Width != viewWidth && resizedIcon.Height != viewHeight))
				{
					resizedIcon = Resize (originalIcon, viewWidth/2, viewHeight/2); 
				}
			}
		}

		public Action OnTouch { get; set; }
		public Action OnDoubleTap { get; set; }
		public Action<RectangleF> OnFrameChanged { get; set; }

		readonly global::Android.Graphics.Color kHandleFillColor = global::Android.Graphics.Color.White;

		/// <summary>
		/// Always returns true, so the rest of a gesture after Down is delivered here. Deltas come
		/// from raw screen coordinates, so they aren't affected by this view moving during the
		/// drag.
		/// </summary>
		public override bool OnTouchEvent(MotionEvent e)
		{			
			base.OnTouchEvent(e);

			var rawX = e.RawX;
			var rawY = e.RawY;

			// These locals shadow the dp constants with their pixel values.
			var kHandleRadius = MarkerViewNative.kHandleRadius * Resources.DisplayMetrics.Density;
			var _kMinLayerSize = MarkerViewNative._kMinLayerSize * Resources.DisplayMetrics.Density;

			if (e.Action == global::Android.Views.MotionEventActions.Down)
			{
				if (OnTouch != null) OnTouch();

				View parent = Parent as View;
				// The frame being edited is the parent's position in its own container together
				// with this view's size, all in pixels.
				originalFrame = new RectangleF(parent.GetX(), parent.GetY(), Width, Height);

				GetLocationOnScreen(location);

				// Finger position relative to this view, for testing against the handle squares.
				var localX = rawX - location[0];
				var localY = rawY - location[1];

				originalX = rawX;
				originalY = rawY;

				if (handlesVisible)
				{
					// Each handle is hit-tested as a square two radii wide around its centre, and
					// the first match wins. A miss leaves selectedHandle at -1, so the Move branch
					// drags the whole frame.
					for (var i = 0; i < handlesPositions.Length; i++)
					{
						var rect = new global::Android.Graphics.RectF(handlesPositions[i].X * Width - kHandleRadius, handlesPositions[i].Y * Height - kHandleRadius, handlesPositions[i].X * Width + kHandleRadius, handlesPositions[i].Y * Height + kHandleRadius);
						if (rect.Contains(localX, localY)) { selectedHandle = i; Invalidate(); break; }
					}
				}
			}
			else if (e.Action == global::Android.Views.MotionEventActions.Move)
			{
				// Every Move starts from the frame recorded at Down and applies the total delta
				// since Down, so clamping never accumulates across events.
				var frame = originalFrame;

				var deltaX = rawX - originalX;
				var deltaY = rawY - originalY;
				// The bounds that clamp the frame are those of the grandparent, the container the
				// parent is placed in.
				var parent = Parent.Parent as View;

				int parentWidth = parent.Width;
				int parentHeight = parent.Height;

				if (selectedHandle == 0)
				{
					// Top-left handle, which changes X, Y, width and height together. At density 2
					// the minimum is 96 px, so a width of 100 with deltaX 10 would leave 90;
					// deltaX becomes 4 and the width ends at 96. The edge clamps run after the
					// size clamps, so they win when both apply.
					if (frame.Width - deltaX < _kMinLayerSize)			deltaX = (frame.Width + (-_kMinLayerSize));
					if (frame.Height - deltaY < _kMinLayerSize) 		deltaY = (frame.Height + (-_kMinLayerSize));
					if (frame.X + deltaX < 0)							deltaX = -frame.X;
					if (frame.Y + deltaY < 0)							deltaY = -frame.Y;

					frame.X += deltaX;
					frame.Y += deltaY;
					frame.Width -= deltaX;
					frame.Height -= deltaY;
				}
				else if (selectedHandle == 1)
				{
					// Top-middle handle: only the top edge moves, so Y and height change by
					// opposite amounts.
					if (frame.Height - deltaY < _kMinLayerSize) 		deltaY = (frame.Height + (-_kMinLayerSize));
					if (frame.Y + deltaY < 0) 							deltaY = -frame.Y;

					frame.Y += deltaY;
					frame.Height -= deltaY;
				}
				else if (selectedHandle == 2)
				{
					// Top-right handle: the width grows with deltaX while the right edge is held
					// within parentWidth, and the top edge moves as it does for handle 1.
					if (frame.Width + deltaX < _kMinLayerSize)			deltaX = (-(frame.Width - _kMinLayerSize));
					if (frame.Height - deltaY < _kMinLayerSize) 		deltaY = (frame.Height + (-_kMinLayerSize));
					if (frame.X + frame.Width + deltaX > parentWidth) 	deltaX = parentWidth - frame.Width - frame.X;
					if (frame.Y + deltaY < 0) 							deltaY = -frame.Y;

					frame.Y += deltaY;
					frame.Width += deltaX;
					frame.Height -= deltaY;
				}
				else if (selectedHandle == 3)
				{
					// Middle-left handle: only the left edge moves.
					if (frame.Width - deltaX < _kMinLayerSize) 			deltaX = (frame.Width + (-_kMinLayerSize));
					if (frame.X + deltaX < 0)  							deltaX = -frame.X;

					frame.X += deltaX;
					frame.Width -= deltaX;
				}
				else if (selectedHandle == 4)
				{
					// Middle-right handle: only the right edge moves, held within parentWidth.
					if (frame.Width + deltaX < _kMinLayerSize) 			deltaX = -(frame.Width - _kMinLayerSize);
					if (frame.X + frame.Width + deltaX > parentWidth) 	deltaX = parentWidth - frame.Width - frame.X;

					frame.Width += deltaX;
				}
				else if (selectedHandle == 5)
				{
					// Bottom-left handle: the left edge moves as for handle 3, and the bottom edge
					// is held within parentHeight.
					if (frame.Width - deltaX < _kMinLayerSize) 			deltaX = (frame.Width + (-_kMinLayerSize));
					if (frame.Height + deltaY < _kMinLayerSize) 		deltaY = (-(frame.Height - _kMinLayerSize));
					if (frame.X + deltaX < 0) 							deltaX = -frame.X;
					if (frame.Y + frame.Height + deltaY > parentHeight) deltaY = parentHeight - frame.Height - frame.Y;

					frame.X += deltaX;
					frame.Width -= deltaX;
					frame.Height += deltaY;
				}
				else if (selectedHandle == 6)
				{
					// Bottom-middle handle: only the bottom edge moves.
					if (frame.Height + deltaY < _kMinLayerSize) 		deltaY = -(frame.Height - _kMinLayerSize);
					if (frame.Y + frame.Height + deltaY > parentHeight) deltaY = parentHeight - frame.Height - frame.Y;

					frame.Height += deltaY;
				}
				else if (selectedHandle == 7)
				{
					// Bottom-right handle: the origin stays put. With parentWidth 500, X 300,
					// width 150 and deltaX 100 the edge would reach 550, so deltaX becomes 50 and
					// the width 200.
					if (frame.Width + deltaX < _kMinLayerSize) 			deltaX = -(frame.Width - _kMinLayerSize);
					if (frame.Height + deltaY < _kMinLayerSize) 		deltaY = -(frame.Height - _kMinLayerSize);
					if (frame.X + frame.Width + deltaX > parentWidth) 	deltaX = parentWidth - frame.Width - frame.X;
					if (frame.Y + frame.Height + deltaY > parentHeight) deltaY = parentHeight - frame.Height - frame.Y;

					frame.Width += deltaX;
					frame.Height += deltaY;
				}
				else
				{
					// No handle: the whole frame moves, with the delta cut so every edge stays
					// within the grandparent's bounds.
					if (frame.X + deltaX < 0) deltaX = -frame.X;
					if (frame.Y + deltaY < 0) deltaY = -frame.Y;
					if (frame.X + frame.Width + deltaX > parentWidth) deltaX = parentWidth - frame.Width - frame.X;
					if (frame.Y + frame.Height + deltaY > parentHeight) deltaY = parentHeight - frame.Height - frame.Y;

					frame.Offset(deltaX, deltaY);
				}

				// Converts pixels to density-independent units before the frame leaves this view.
				var density = Resources.DisplayMetrics.Density;
				frame.X /= density;
				frame.Y /= density;
				frame.Width /= density;
				frame.Height /= density;

				if (OnFrameChanged != null) OnFrameChanged(frame);

				Invalidate();
			} 
			else if (e.Action == global::Android.Views.MotionEventActions.Up || e.Action == global::Android.Views.MotionEventActions.Cancel)
			{
				selectedHandle = -1; 
				Invalidate();
				// A release within 250 ms of the previous Up or Cancel counts as a double tap.
				// lastTouchTime starts at DateTime's default value, so the first release never
				// does.
				if ((DateTime.Now - lastTouchTime).TotalMilliseconds < 250 && OnDoubleTap != null) OnDoubleTap();
				lastTouchTime = DateTime.Now;
			}
			return true;
		}

		public override void Draw(global::Android.Graphics.Canvas canvas)
		{
			base.Draw (canvas);

			// Handle radius in pixels, used both to grow the clip and as the radius of each drawn
			// handle.
			int expand = ((int)(kHandleRadius * Resources.DisplayMetrics.Density));

			Rect clip = new Rect();
			canvas.GetClipBounds (clip);
			// Grows the clip outward by one handle radius so handles centred on the border can
			// draw past the view's edges; whether they show there also depends on the parents not
			// clipping.
			clip.Inset (-expand, -expand);
			canvas.ClipRect (clip);


			RectF rect = new RectF(0.0f, 0.0f, Width, Height);
			Paint markerColorPaint = new Paint { Color = markerColor };
			Paint handleFillColorPaint = new Paint { Color = kHandleFillColor };
			Paint selectedHandleColorPaint = new Paint { Color = global::Android.Graphics.Color.Red };

			// Point is drawn the same way as Rectangle, and any other shape throws.
			if (Shape == ShapeKind.Ellipse) canvas.DrawOval (rect, markerColorPaint);
            else if (Shape == ShapeKind.Rectangle || Shape == ShapeKind.Point) canvas.DrawRect (rect, markerColorPaint);
            else throw new NotImplementedException();

            if (highlighted)
            {
				var highlightPaint = new Paint();
				highlightPaint.StrokeWidth = 4;
				highlightPaint.SetStyle(Paint.Style.Stroke);
				highlightPaint.Color = highlightColor;
				canvas.DrawRect(rect, highlightPaint);
			}

			if (handlesVisible)
			{
				for (var i = 0; i < handlesPositions.Length; i++)
				{
					// The handle picked at Down is drawn red, the others white.
					var color = selectedHandle == i ? selectedHandleColorPaint : handleFillColorPaint;

					var handleRect = new global::Android.Graphics.RectF(handlesPositions[i].X * Width - expand, handlesPositions[i].Y * Height - expand, handlesPositions[i].X * Width + expand, handlesPositions[i].Y * Height + expand);
					canvas.DrawOval (handleRect, color);

				}
			}

			if (resizedIcon != default(global::Android.Graphics.Bitmap)) 
			{
				// Centres the scaled icon within the size taken in OnMeasure.
				int left = (viewWidth - resizedIcon.Width)/2, top = (viewHeight - resizedIcon.Height)/2;
				canvas.DrawBitmap (resizedIcon, left, top, default(global::Android.Graphics.Paint));
			}
		}


		/// <summary>
		/// Returns image unchanged when either bound is zero or negative.
		/// </summary>
		private static global::Android.Graphics.Bitmap Resize(global::Android.Graphics.Bitmap image, int maxWidth, int maxHeight)
		{
			if (maxHeight > 0 && maxWidth > 0)
			{
				var width = image.Width;
				var height = image.Height;
				var ratioBitmap = (float) width / (float) height;
				var ratioMax = (float) maxWidth / (float) maxHeight;

				int finalWidth = maxWidth;
				int finalHeight = maxHeight;
				// For a box wider than the image the height is fixed and the width follows the
				// ratio, otherwise the width is fixed. For example a 100x50 box with a 1:1 image
				// gives 50x50.
				if (ratioMax > ratioBitmap) finalWidth = (int) (maxHeight * ratioBitmap);
				else finalHeight = (int) (maxWidth / ratioBitmap);
				image = global::Android.Graphics.Bitmap.CreateScaledBitmap(image, finalWidth, finalHeight, true);
				return image;
			}
			return image;
		}


		private int[] location = new int[2];
		/// <summary>
		/// A value of -1 means no handle is picked.
		/// </summary>
		private int selectedHandle = -1;
		/// <summary>
		/// Raw screen position at Down, which each Move measures its delta from.
		/// </summary>
		private float originalX;
		private float originalY;
		RectangleF originalFrame;
		DateTime lastTouchTime = new DateTime ();

	}

}
