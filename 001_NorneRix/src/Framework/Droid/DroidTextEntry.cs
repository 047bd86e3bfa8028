/*
 * A single-line EditText that draws extra content over its own text. When it is unfocused and not
 * empty, it draws ClearDrawable after the text, and a touch that both starts and ends on that
 * drawable empties the text. When it is empty, mandatory and has a hint, it draws " *" just after
 * the hint in the hint's paint style. Pressing Back before the keyboard handles it raises
 * OnKeyboardBackPressed, and the Done action clears focus.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using System;

namespace NorneRix.Framework.Droid
{
	public class DroidTextEntry : EditText
	{
		private TextPaint suffixPaint;
		/// <summary>
		/// Set on Down, so an Up clears the text only if both touches hit the clear button.
		/// </summary>
		private bool handleClearDrawableTouch;

		const string suffix = " *";

		public DroidTextEntry(Context context) : base(context)
		{
			SetSingleLine (true);
			SetIncludeFontPadding (false);

			suffixPaint = new TextPaint ();
			suffixPaint.TextAlign = Android.Graphics.Paint.Align.Left;
		}

		public event EventHandler OnKeyboardBackPressed;

		/// <summary>
		/// The button is hidden while the field has focus, so it never covers text being edited.
		/// </summary>
		private bool ClearButtonIsVisible {
			get {
				return !IsFocused && !string.IsNullOrEmpty(Text);
			}
		}

		public int ClearButtonMargin {
			get;
			set;
		}
		public bool IsMandatory {
			get;
			set;
		}

		public Drawable ClearDrawable {
			get;
			set;
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw (canvas);

			if (ClearButtonIsVisible) {
				DrawClearButton (canvas);
			} else if(string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(Hint) && IsMandatory) {
				DrawHintSuffix(canvas);
			}
		}

		private void DrawClearButton(Canvas canvas)
		{
			if (ClearDrawable == null) {
				return;
			}

			var lineBounds = new Rect ();
			GetLineBounds (0, lineBounds);

			var left = ClearButtonLeft (lineBounds);
			// Centres the drawable on the first line using its Bounds, so those bounds must
			// already be set for it to draw with any size.
			var top = lineBounds.Top + (lineBounds.Height () - ClearDrawable.Bounds.Height ()) / 2;

			canvas.Save ();
			canvas.Translate (left + canvas.ClipBounds.Left, top);
			ClearDrawable.Draw (canvas);
			canvas.Restore ();
		}

		private void DrawHintSuffix(Canvas canvas)
		{
			var lineBounds = new Rect ();
			var hintBounds = new Rect ();
			var suffixBounds = new Rect ();
			var xBounds = new Rect ();
			GetLineBounds (0, lineBounds);

			Paint.GetTextBounds (Hint, 0, Hint.Length, hintBounds);
			Paint.GetTextBounds ("x", 0, 1, xBounds);

			// The main paint is copied on every draw, so the suffix always matches the hint's
			// current colour, size and typeface.
			suffixPaint.Color = Paint.Color;
			suffixPaint.TextSize = Paint.TextSize;
			suffixPaint.SetTypeface (Paint.Typeface);

			suffixPaint.GetTextBounds (suffix, 0, suffix.Length, suffixBounds);

			// The suffix starts where the hint's measured text ends.
			var left = lineBounds.Left + hintBounds.Width ();

			var topDelta = (xBounds.Height () - suffixBounds.Height ()) / 2;
			var bottomDelta = (int)Paint.Descent () + hintBounds.Bottom;
			var bottom = lineBounds.Bottom - topDelta - bottomDelta;
			var top = bottom - suffixBounds.Bottom;

			canvas.DrawText (suffix, left, top, suffixPaint);
		}

		public override bool OnTouchEvent (MotionEvent e)
		{
			switch (e.Action) {
			case MotionEventActions.Down:
				handleClearDrawableTouch = TouchClearDrawable (e);
				break;
			case MotionEventActions.Up:
				if (handleClearDrawableTouch && TouchClearDrawable (e)) {
					Text = string.Empty;
					// The Up is consumed here and is not passed to the base class.
					return true;
				}
				break;
			}

			return base.OnTouchEvent (e);
		}

		public override bool OnKeyPreIme (Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back && e.Action == KeyEventActions.Down && OnKeyboardBackPressed != null) {
				OnKeyboardBackPressed (this, EventArgs.Empty);
			}

			return base.OnKeyPreIme (keyCode, e);
		}

		public override void OnEditorAction (Android.Views.InputMethods.ImeAction actionCode)
		{
			base.OnEditorAction (actionCode);

			if (actionCode == Android.Views.InputMethods.ImeAction.Done) {
				// Losing focus here makes the clear button appear again if the field has text.
				ClearFocus ();
			}
		}

		private bool TouchClearDrawable(MotionEvent e)
		{
			if (!ClearButtonIsVisible || ClearDrawable == null) {
				return false;
			}

			var lineBounds = new Rect ();
			GetLineBounds (0, lineBounds);

			var buttonLeft = ClearButtonLeft (lineBounds);

			// The touch area reaches ClearButtonMargin beyond the drawable on each side. It is
			// clamped to the view width, and it starts at the right padding edge if the button
			// lies past it.
			var clearLeft = buttonLeft < (Width - PaddingRight) ? buttonLeft - ClearButtonMargin : Width - PaddingRight;
			var clearRight = Math.Min(buttonLeft + ClearDrawable.Bounds.Width () + ClearButtonMargin, Width);

			// The 2-pixel inset narrows the left edge of the touch area.
			return (e.GetX () >= clearLeft + 2 && e.GetX () <= clearRight &&
				e.GetY () >= lineBounds.Top && e.GetY () <= lineBounds.Bottom);
		}

		private int ClearButtonLeft(Rect lineBounds)
		{
			// Example: Width 400, a drawable 24 wide and PaddingRight 40 give right = 400 - 24 - 8
			// = 368. Text ending at 100 with a margin of 10 puts the button at 110, and longer
			// text stops it at 368.
			var left = lineBounds.Left + (int)Paint.MeasureText (Text) + ClearButtonMargin;
			var right = Width - ClearDrawable.Bounds.Width () - Math.Max (0, (PaddingRight - ClearDrawable.Bounds.Width ()) / 2);

			return Math.Min(left, right);
		}
	}
}
