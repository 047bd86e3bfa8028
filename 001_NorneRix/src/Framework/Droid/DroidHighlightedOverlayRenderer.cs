/*
 * Renders FormsHighlightedOverlay as a native Android button whose background switches from
 * NormalColor to HighlitedColor while pressed. The button is created once, and its clicks are
 * forwarded to the element's SendClicked. Each new element rebuilds the colour state list from its
 * current colours.
 */
using System;
using NorneRix.Framework;
using NorneRix.Framework.Droid;
using Android.Content;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;

[assembly: ExportRenderer(typeof(FormsHighlightedOverlay), typeof(DroidHighlightedOverlayRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidHighlightedOverlayRenderer : ViewRenderer<FormsHighlightedOverlay, Android.Widget.Button>
    {
		public DroidHighlightedOverlayRenderer()
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<FormsHighlightedOverlay> e)
		{
			base.OnElementChanged(e);
			
			// The native button and its click subscription are made only once per renderer; a
			// later element reuses them.
			if (Control == null)
			{
				var native = new Android.Widget.Button(this.Context);
				native.Click += HandleButtonClick;
				SetNativeControl(native);
			}
			
			if (e.OldElement != null)
			{
			}

			if (e.NewElement != null)
			{
				// Create the drawables.
				var normalColor = new ColorDrawable();
				normalColor.Color = Element.NormalColor.ToAndroid();
				
		        var highlitedColor = new ColorDrawable();
				highlitedColor.Color = Element.HighlitedColor.ToAndroid();
				
				// A state list uses its first matching entry, so the pressed entry is added first;
				// the negated StatePressed id in the second entry means "not pressed".
				var stateList = new StateListDrawable();
				
		        // Add the color drawables to the state list.
				stateList.AddState(new int[] { global::Android.Resource.Attribute.StatePressed }, highlitedColor);		        
				stateList.AddState(new [] { -global::Android.Resource.Attribute.StatePressed }, normalColor);

				// Assign the state list to the control.
				this.Control.SetBackgroundDrawable(stateList);
			}
		}

		private void HandleButtonClick(object sender, EventArgs eventArgs)
        {            
            // A click that arrives while no element is attached is ignored.
            if (Element != null)
            {
                Element.SendClicked();
            }
        }
	}
}
