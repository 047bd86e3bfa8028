/*
 * Extends the stock Android label renderer for FormsLabel with a shadow, an optional underline, a
 * line-count rule and custom-font text handling. Setup runs when a new element arrives. After
 * that, text, colour and font changes go to UpdateText and line break mode changes go to
 * UpdateLineCount. UpdateText acts only when the font names a family; it then sets the text,
 * colour, size and typeface itself, taking the typeface from FontHelper.
 */
using System.ComponentModel;
using System.Linq;

using Android.Graphics;

using NorneRix.Framework;
using NorneRix.Framework.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(FormsLabel), typeof(DroidLabelRenderer))]
namespace NorneRix.Framework.Droid
{
    public class DroidLabelRenderer : LabelRenderer
    {
		/// <summary>
		/// Property names that rerun UpdateText; because of the if/else order, these names never
		/// reach the line break branch.
		/// </summary>
		private string[] textProperties = new[] { Label.TextColorProperty.PropertyName, Label.FontProperty.PropertyName, Label.TextProperty.PropertyName };

		protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
			base.OnElementChanged(e);
			
			if (e.OldElement != null)
			{
			}

			if (e.NewElement != null)
			{
				FormsLabel extendedLabel = e.NewElement as FormsLabel;
				
				// The blur radius is 1, as a radius of 0 makes Android remove the shadow layer.
				Control.SetShadowLayer(1, (float)extendedLabel.ShadowOffset.Width, (float)extendedLabel.ShadowOffset.Height, extendedLabel.ShadowColor.ToAndroid());
                // Removes font padding and view padding so the text starts at the view's edges
                // with no extra top or bottom space.
                Control.SetIncludeFontPadding(false);
                Control.SetPadding(0, 0, 0, 0);

                // Check to see if we are using a custom font.
                if (!string.IsNullOrEmpty(Element.Font.FontFamily))
                {    
                    // Subpixel positioning is turned on only for custom font families; the flags
                    // are ORed so existing paint flags stay set.
                    Control.PaintFlags |= PaintFlags.SubpixelText; 
                }

				if (extendedLabel.IsUnderline)
				{
					Control.PaintFlags |= PaintFlags.UnderlineText;
				}
				
				// Update the line count.
				UpdateLineCount();

                // Update the text.
                UpdateText();
			}
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (textProperties.Contains(e.PropertyName))
            {
                UpdateText();
            }
			else if (e.PropertyName == Label.LineBreakModeProperty.PropertyName)
			{
				// The line rule itself comes from LineCount; a LineBreakMode change only triggers
				// it to be reapplied.
				UpdateLineCount();
			}
        }

        private void UpdateText()
        {
            // Check to see if we are using a custom font.
            if (string.IsNullOrEmpty(Element.Font.FontFamily))
            {    
                // Without a font family, the base renderer's own handling of text, colour and font
                // stays in effect.
                return;
            }
            Control.Text = Element.Text;            
            Control.SetTextColor(Element.TextColor.ToAndroid());            
            // The size is set in scaled pixels from ToScaledPixel, so it follows the user's font
            // scale setting.
            Control.SetTextSize(Android.Util.ComplexUnitType.Sp, Element.Font.ToScaledPixel());
            Control.Typeface = FontHelper.Instance.GetTypeface(Element.Font.FontFamily);          
        }

        private void UpdateLineCount()
        {            
            var extendedLabel = Element as FormsLabel;
            // LineCount 0 wraps up to 100 lines, 1 forces a single line, and any other value caps
            // the line count; for example, 3 allows up to three lines.
            switch (extendedLabel.LineCount)
            {
                // Word-wrap
                case 0:
                    Control.SetSingleLine(false);
                    Control.SetMaxLines(100);
                    break;
                // Truncate by word
                case 1:
                    Control.SetSingleLine(true);
                    break;
                // Truncate by line
                default:
                    Control.SetSingleLine(false);
                    Control.SetMaxLines(extendedLabel.LineCount);
                    break;
            }
        }
    }
}
