// Stands in for Mono.Android's Android.Widget.TextView, EditText and Button (android.widget.TextView,
// EditText, Button): a view showing text, with its gravity, colours, font, line settings and its
// keyboard options; an edit text takes typed text, a button is a clickable text view. Nothing
// draws: the view keeps what it was given and measures its text with its paint's size.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View
	{
		string text = string.Empty;
		readonly TextPaint paint = new TextPaint ();

		public TextView (Context context) : base (context)
		{
			paint.TextSize = TypedValue.ApplyDimension (ComplexUnitType.Sp, 14, DisplayMetrics.Device);
		}

		// Setting the text tells the TextChanged listeners (as its TextWatcher).
		public string Text {
			get { return text; }
			set {
				var old = text;
				text = value ?? string.Empty;
				if (old != text)
					TextChanged?.Invoke (this, new TextChangedEventArgs (text, 0, old.Length, text.Length));
			}
		}

		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<EditorActionEventArgs> EditorAction;

		public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Left;

		public Color CurrentTextColor { get; private set; } = Color.Black;
		public ColorStateList TextColors { get; private set; }
		public Color CurrentHintTextColor { get; private set; } = new Color (unchecked ((int) 0xff808080));

		public string Hint { get; set; }

		public TextPaint Paint {
			get { return paint; }
		}

		public PaintFlags PaintFlags {
			get { return paint.Flags; }
			set { paint.Flags = value; }
		}

		public Typeface Typeface {
			get { return paint.Typeface; }
			set { paint.Typeface = value; }
		}

		// The size in pixels; set, it is taken as sp.
		public float TextSize {
			get { return paint.TextSize; }
			set { SetTextSize (ComplexUnitType.Sp, value); }
		}

		public bool IncludeFontPadding { get; private set; } = true;
		public bool IsSingleLine { get; private set; }
		public int MaxLines { get; private set; } = int.MaxValue;
		public TextUtils.TruncateAt? Ellipsize { get; set; }
		public ImeAction ImeOptions { get; set; }
		public string ImeActionLabel { get; private set; }
		public InputTypes InputType { get; set; } = InputTypes.ClassText;
		public float ShadowRadius { get; private set; }
		public Color ShadowColor { get; private set; }

		public void SetTextColor (Color color)
		{
			CurrentTextColor = color;
			TextColors = null;
		}

		// The colour for the view's (not pressed) state; the list is kept.
		public void SetTextColor (ColorStateList colors)
		{
			TextColors = colors;
			CurrentTextColor = new Color (colors.GetColorForState (Pressed ? new[] { Android.Resource.Attribute.StatePressed } : new int[0], colors.DefaultColor));
		}

		public void SetHintTextColor (Color color)
		{
			CurrentHintTextColor = color;
		}

		public void SetTextSize (ComplexUnitType unit, float size)
		{
			paint.TextSize = TypedValue.ApplyDimension (unit, size, DisplayMetrics.Device);
		}

		public void SetIncludeFontPadding (bool includepad)
		{
			IncludeFontPadding = includepad;
		}

		public void SetSingleLine ()
		{
			SetSingleLine (true);
		}

		public void SetSingleLine (bool singleLine)
		{
			IsSingleLine = singleLine;
			MaxLines = singleLine ? 1 : int.MaxValue;
		}

		public void SetMaxLines (int maxlines)
		{
			MaxLines = maxlines;
		}

		public void SetMinHeight (int minHeight)
		{
			SetMinimumHeight (minHeight);
		}

		public void SetMinWidth (int minpixels)
		{
			SetMinimumWidth (minpixels);
		}

		public void SetShadowLayer (float radius, float dx, float dy, Color color)
		{
			ShadowRadius = radius;
			ShadowColor = color;
		}

		public void SetImeActionLabel (string label, ImeAction actionId)
		{
			ImeActionLabel = label;
		}

		// The keyboard's action key: the EditorAction listeners hear it; unhandled, Next moves on and
		// Done closes the keyboard (nothing to do here).
		public virtual void OnEditorAction (ImeAction actionCode)
		{
			EditorAction?.Invoke (this, new EditorActionEventArgs (false, actionCode, null));
		}

		// The text is one line per MaxLines at most; a line is the paint's text size high.
		public int GetLineBounds (int line, Rect bounds)
		{
			int height = (int) Math.Ceiling (paint.Descent () - paint.Ascent ());
			int top = PaddingTop + line * height;
			bounds?.Set (PaddingLeft, top, Width - PaddingRight, top + height);
			return top + height;
		}

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			int lines = Math.Max (1, Math.Min (MaxLines, Text.Split ('\n').Length));
			int width = PaddingLeft + PaddingRight + (int) Math.Ceiling (paint.MeasureText (Text));
			int height = PaddingTop + PaddingBottom + lines * (int) Math.Ceiling (paint.Descent () - paint.Ascent ());
			SetMeasuredDimension (Fit (Math.Max (width, MinimumWidth), widthMeasureSpec), Fit (Math.Max (height, MinimumHeight), heightMeasureSpec));
		}

		static int Fit (int size, int measureSpec)
		{
			switch (MeasureSpec.GetMode (measureSpec)) {
			case MeasureSpecMode.Exactly:
				return MeasureSpec.GetSize (measureSpec);
			case MeasureSpecMode.AtMost:
				return Math.Min (size, MeasureSpec.GetSize (measureSpec));
			default:
				return size;
			}
		}

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (bool handled, ImeAction actionId, KeyEvent e)
			{
				Handled = handled;
				ActionId = actionId;
				Event = e;
			}

			public bool Handled { get; set; }
			public ImeAction ActionId { get; private set; }
			public KeyEvent Event { get; private set; }
		}
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public class EditText : TextView
	{
		public EditText (Context context) : base (context)
		{
			Clickable = true;
		}
	}

	[Register ("android/widget/Button", DoNotGenerateAcw = true)]
	public class Button : TextView
	{
		public Button (Context context) : base (context)
		{
			Clickable = true;
			Gravity = GravityFlags.Center;
			Background = new ColorDrawable (Color.Argb (255, 214, 215, 215));
		}
	}
}
