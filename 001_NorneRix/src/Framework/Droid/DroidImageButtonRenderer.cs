/*
 * Renders FormsImageButton as an Android ImageButton without a background that shows the
 * highlighted image while pressed. The native button is created once and its click is forwarded to
 * SendClicked. Each new element resolves both image sources, and IgnoreTouches changes rerun
 * UpdateState, which toggles the enabled state and dimming. Dispose unhooks the click handler.
 */
using System.ComponentModel;
using System.Linq;

using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;

using NorneRix.Framework;
using NorneRix.Framework.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ImageButton = Android.Widget.ImageButton;

[assembly: ExportRenderer(typeof(FormsImageButton), typeof(DroidImageButtonRenderer))]
namespace NorneRix.Framework.Droid
{
    public class DroidImageButtonRenderer : ViewRenderer<FormsImageButton, ImageButton>
    {
		protected override void OnElementChanged(ElementChangedEventArgs<FormsImageButton> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
            {
                SetNativeControl(new ImageButton(Context));
                // Clears the platform button background so only the image drawables show.
                Control.SetBackgroundDrawable(null);
                Control.Click += HandleButtonClicked;
            }
			
			if (e.OldElement != null)
			{
			}

			if (e.NewElement != null)
			{
				Drawable nativeNormalDrawable = null;	
				Drawable nativeHighlightedDrawable = null;	
				
				// Either lookup can leave its drawable null, and that choice decides the branch
				// below.
				RendererHelper.TryGetDrawable(Context, Element.ImageSourceNormal, out nativeNormalDrawable);
				RendererHelper.TryGetDrawable(Context, Element.ImageSourceHighlighted, out nativeHighlightedDrawable);

				// Verify if both drawables exist.
				if (nativeNormalDrawable != null && nativeHighlightedDrawable != null)
				{
					// Create the state list drawable.
					StateListDrawable stateDrawable = new StateListDrawable();				

					// Add the drawables to the state list drawable.
					stateDrawable.AddState(new [] { global::Android.Resource.Attribute.StatePressed }, nativeHighlightedDrawable);
					// The pressed entry comes first because a state list takes the first match;
					// the wildcard entry matches every state, so it acts as the unpressed
					// fallback.
					stateDrawable.AddState(StateSet.WildCard.ToArray(), nativeNormalDrawable);

					// Set the image source.
					Control.SetImageDrawable(stateDrawable);
				}
				else
				{
					// With a single image, it is shown for every state with no press feedback.
					// With neither image, the drawable is cleared to null.
					Control.SetImageDrawable(nativeNormalDrawable != null ? nativeNormalDrawable : nativeHighlightedDrawable);
				}

				// Update the enabled state.
				UpdateState();
			}
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Only IgnoreTouches changes are handled here; image sources are read only when a new
            // element arrives.
            if (e.PropertyName == FormsButton.IgnoreTouchesProperty.PropertyName)
            {
                UpdateState();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Control != null)
            {
                Control.Click -= HandleButtonClicked;
            }
            base.Dispose(disposing);
        }

        private void HandleButtonClicked(object sender, System.EventArgs args)
        {
            Element.SendClicked();
        }

        private void UpdateState()
        {
			Control.Enabled = !this.Element.IgnoreTouches;
			// A disabled button is drawn with IgnoreTouchesModeOpacity as its alpha, so 0.5 shows
			// it at half opacity; an enabled button is fully opaque.
			Control.Alpha = Control.Enabled ? 1.0f : (float)Element.IgnoreTouchesModeOpacity;
			
			// Force button to redraw.
			Control.Invalidate();
        }
    }
}
