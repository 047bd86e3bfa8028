/*
 * Renders FormsEditor on Android by copying its padding, font, colours and placeholder onto the
 * native edit text, and reports a measured height back to the element. OnElementChanged applies
 * padding once, then calls UpdateControl and UpdatePrefferedHeight. Later property changes rerun
 * UpdateControl for the four custom properties, and UpdatePrefferedHeight when the text changes.
 * The measured height goes into the element's PrefferedHeight, so shared layout code can size the
 * editor to its text.
 */
using System.Linq;

using Android.Content;
using Android.Views;

using NorneRix.Framework;
using NorneRix.Framework.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly:ExportRenderer(typeof(FormsEditor),typeof(DroidEditorRenderer))]
namespace NorneRix.Framework.Droid
{
    public class DroidEditorRenderer : EditorRenderer
    {
        /// <summary>
        /// Property names that trigger UpdateControl; because the checks form an if/else chain, a
        /// name found here never reaches the text branch.
        /// </summary>
        private string[] CustomProperties = new[]
        {
            FormsEditor.FontPropertyName,
            FormsEditor.PlaceholderPropertyName,
            FormsEditor.TextColorPropertyName,
            FormsEditor.PlaceholderColorPropertyName
        };

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
            }

            if (e.NewElement != null)
            {
                var editText = Element as FormsEditor;
                // Forms padding is in device-independent units, so each side goes through ToPixels
                // and is truncated to int; at density 2.0 a padding of 8.5 becomes 17 pixels.
                // Padding is set only here, when a new element arrives.
                Control.SetPadding((int)Context.ToPixels(editText.Padding.Left), (int)Context.ToPixels(editText.Padding.Top), (int)Context.ToPixels(editText.Padding.Right), (int)Context.ToPixels(editText.Padding.Bottom));
                UpdateControl();
		        UpdatePrefferedHeight();
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (CustomProperties.Contains(e.PropertyName))
            {
                UpdateControl();
            }
	        else if (e.PropertyName == Editor.TextProperty.PropertyName)
            {
                UpdatePrefferedHeight();
            }
        }

        private void UpdateControl()
        {
            var formsEditor = Element as FormsEditor;
            RendererHelper.SetTextViewFont(Control, formsEditor.Font);
            Control.SetTextColor(formsEditor.TextColor.ToAndroid());
            Control.SetHintTextColor(formsEditor.PlaceholderColor.ToAndroid());
            // A null Placeholder becomes an empty hint.
            Control.Hint = formsEditor.Placeholder != null ? formsEditor.Placeholder : string.Empty;
        }

        private void UpdatePrefferedHeight()
        {
            var formsEditor = Element as FormsEditor;
            // When the element's flag is false, PrefferedHeight is left as it is.
            if (!formsEditor.ShouldUpdatePrefferedHeight)
            {
                return;
            }

            // Control.Width is 0 before the first layout pass, so the width falls back to
            // WidthRequest in pixels; if that is not positive (a WidthRequest of -1 gives -2 at
            // density 2), the full screen width is used.
            int width = Control.Width;
            if (width == 0)
            {
                width = (int)Context.ToPixels(formsEditor.WidthRequest);
            }
            if (width <= 0)
            {
                width = Context.Resources.DisplayMetrics.WidthPixels;
            }
            // The width is an upper bound and the height is unbounded, so MeasuredHeight is the
            // height the wrapped text needs; FromPixels turns it back into Forms units.
            Control.Measure(MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.AtMost), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
            formsEditor.PrefferedHeight = Context.FromPixels(Control.MeasuredHeight);
        }
    }
}
