/*
 * Measures text and font metrics in Xamarin.Forms units on Android. Both text-size methods lay out
 * a throwaway TextView with the chosen typeface and size, one taking the typeface from the Forms
 * font and the other from FontHelper by family name. GetFontPaddings reuses GetFontMetrics and
 * drops the cap height.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NorneRix.Framework.Droid
{
    public class DroidTextSizeService : ITextSizeService
    {
        public Xamarin.Forms.Size GetTextSize(string text, Font font)
        {
            return GetSize(text, font.ToTypeface(), font.ToScaledPixel());
        }

        public Xamarin.Forms.Size GetTextSizeWithCustomFont(string text, Font font)
        {
            return GetSize(text, FontHelper.Instance.GetTypeface(font.FontFamily), font.ToScaledPixel());
        }

        private Xamarin.Forms.Size GetSize(string text, Typeface typeface, float textSize)
        {
            var label = new TextView(Forms.Context);
            // Font padding is turned off so the measured height leaves out the extra top and
            // bottom space the view would otherwise add.
            label.SetIncludeFontPadding(false);
            label.Typeface = typeface;
            label.SetTextSize(ComplexUnitType.Sp, textSize);
            label.Text = text;
            // Unspecified specs let the view take its natural size, so the text is not wrapped to
            // any width.
            label.Measure(
                Android.Views.View.MeasureSpec.MakeMeasureSpec(0, Android.Views.MeasureSpecMode.Unspecified),
                Android.Views.View.MeasureSpec.MakeMeasureSpec(0, Android.Views.MeasureSpecMode.Unspecified));

            // Pixels are converted to Forms units and rounded up, so 101.2 becomes 102.
            double width = Math.Ceiling(Forms.Context.FromPixels(label.MeasuredWidth));
            double height = Math.Ceiling(Forms.Context.FromPixels(label.MeasuredHeight));

            return new Xamarin.Forms.Size(width, height);
        }

        public void GetFontPaddings(Font font, out double topPadding, out double bottomPadding)
        {
            topPadding = 0;
            bottomPadding = 0;
            double capHeight;
            GetFontMetrics(font, out capHeight, out topPadding, out bottomPadding);
        }

        public void GetFontMetrics(Font font, out double capHeight, out double topPadding, out double bottomPadding)
        {
            capHeight = 0;
            topPadding = 0;
            bottomPadding = 0;
            float _capHeight, _topPadding, _bottomPadding;
            // FontHelper returns pixel values for the scaled size, and each is converted to Forms
            // units below.
            FontHelper.Instance.GetFontMetrics(FontHelper.Instance.GetTypeface(font.FontFamily), font.ToScaledPixel(), out _capHeight, out _topPadding, out _bottomPadding);
            capHeight = Forms.Context.FromPixels(_capHeight);
            topPadding = Forms.Context.FromPixels(_topPadding);
            bottomPadding = Forms.Context.FromPixels(_bottomPadding);
        }
    }
}
