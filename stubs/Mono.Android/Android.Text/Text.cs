// Stands in for Mono.Android's Android.Text types (android.text): a text change, the input types,
// the paint of text and where a long line is cut, with Android's values.
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Text
{
	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (string text, int start, int before, int after)
		{
			Text = text;
			Start = start;
			BeforeCount = before;
			AfterCount = after;
		}

		public string Text { get; private set; }
		public int Start { get; private set; }
		public int BeforeCount { get; private set; }
		public int AfterCount { get; private set; }
	}

	[Flags]
	public enum InputTypes
	{
		Null = 0,
		ClassText = 1,
		TextVariationPassword = 128,
	}

	[Register ("android/text/TextPaint", DoNotGenerateAcw = true)]
	public class TextPaint : Paint
	{
		public TextPaint ()
		{
		}
	}

	[Register ("android/text/TextUtils", DoNotGenerateAcw = true)]
	public class TextUtils : Java.Lang.Object
	{
		public enum TruncateAt
		{
			Start = 0,
			Middle = 1,
			End = 2,
			Marquee = 3,
		}
	}
}
