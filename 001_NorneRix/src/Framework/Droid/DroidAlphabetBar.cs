/*
 * Sizes itself to a column of letters and maps touches to them. SetAlpahbet replaces the letters,
 * OnMeasure derives the height from the letter count, and OnTouchEvent turns a touch's y position
 * into an index, raising LetterChoiced when the index changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Xamarin.Forms.Platform.Android;

namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// A column of letters (AlphabetBarStyle: its width, spacing, font and arrow margins); touching
	/// or sliding over a letter chooses it (LetterChoiced, once per letter reached).
	/// </summary>
	public class DroidAlphabetBar : View
	{
		List<char> letters = new List<char>();
		/// <summary>
		/// Index of the letter last reported, or -1 when no touch is in progress, so a new touch
		/// always reports its first letter.
		/// </summary>
		int chosen = -1;

		public DroidAlphabetBar(Context context) : base(context)
		{
		}

		public event EventHandler<AlphabetBarEventArgs> LetterChoiced;

		public void SetAlpahbet(IEnumerable<char> alphabet)
		{
			letters = alphabet.ToList();
			// The height depends on the letter count, so this asks for a new layout as well as a
			// redraw.
			RequestLayout();
			Invalidate();
		}

		int LetterHeight
		{
			get { return (int)Context.ToPixels(App.AlphabetBarStyle.Font.ToScaledPixel() + App.AlphabetBarStyle.LetterSpacing); }
		}

		int ArrowMargins
		{
			get { return letters.Contains(App.AlphabetBarStyle.ArrowKey) ? (int)Context.ToPixels(App.AlphabetBarStyle.ArrowTopMargin + App.AlphabetBarStyle.ArrowBottomMargin) : 0; }
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			// The width comes from the style and the measure specs are ignored. Example: 26
			// letters of 30 px with 20 px of padding and no arrow give 800 px.
			SetMeasuredDimension((int)Context.ToPixels(App.AlphabetBarStyle.Width), PaddingTop + PaddingBottom + ArrowMargins + letters.Count * LetterHeight);
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			switch (e.Action)
			{
				case MotionEventActions.Down:
				case MotionEventActions.Move:
					var y = e.GetY() - PaddingTop - ArrowMargins;
					// Example: LetterHeight 30, PaddingTop 10, no arrow, touch at y 75: (75-10)/30
					// = 2, the third letter. Touches above or below the letters clamp to the first
					// or last.
					var index = Math.Max(0, Math.Min(letters.Count - 1, (int)(y / LetterHeight)));
					// With no letters the clamp still yields 0, so only the count check stops an
					// empty bar from indexing.
					if (letters.Count > 0 && index != chosen)
					{
						chosen = index;
						var handler = LetterChoiced;
						if (handler != null)
							handler(this, new AlphabetBarEventArgs { Letter = letters[index] });
					}
					// Returning true on Down keeps the Move events coming.
					return true;
				default:
					// Any other action resets chosen, so touching the same letter again reports it
					// again.
					chosen = -1;
					return true;
			}
		}
	}
}
