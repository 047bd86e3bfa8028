/*
 * Bridges the shared MarkerView element to a MarkerViewNative. On first attach it builds the
 * native view, copies each property onto it and wires its callbacks, and afterwards it forwards
 * each listed property change to it. Frame changes from dragging become proportional
 * AbsoluteLayout bounds on the element when the element is draggable. A double tap flips the
 * element's shape, and the new shape returns to the control through the property-change path.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using NORDEMEX.SDK.Mobile.Shared;
using System.ComponentModel;
using Android.Views;
using Android.Graphics;
using Android.Gestures;
using System.Drawing;

[assembly: ExportRenderer(typeof(MarkerView), typeof(NORDEMEX.SDK.Android.MarkerViewRenderer))]

namespace NORDEMEX.SDK.Android
{
	public class MarkerViewRenderer : ViewRenderer<MarkerView, MarkerViewNative>
	{      
		public MarkerViewRenderer(){}       

		protected override void OnElementChanged(ElementChangedEventArgs<MarkerView> e)
		{
			base.OnElementChanged(e);

			// Only the first attachment builds a control; a replaced or removed element leaves
			// things as they are.
			if (e.OldElement != null || Element == null)
			{
				return;
			}

			var view = new MarkerViewNative(Context);
			view.MarkerColor = Element.MarkerColor.ToAndroid();
			view.HighlightColor = Element.HighlightColor.ToAndroid();
			view.Highlighted = Element.Highlighted;
			view.Shape = Element.Shape;
			view.HandlesVisible = Element.HandlesVisible; 
			view.SetIcon(Element.IconData);

			view.OnTouch = () => Element.SendTouch();

			view.OnDoubleTap = () => 
			{
				// Ellipse becomes Rectangle, and anything else becomes Ellipse.
				Element.Shape = (view.Shape == ShapeKind.Ellipse) ? ShapeKind.Rectangle : ShapeKind.Ellipse; 
			};
				
			view.OnFrameChanged = (frame) => 
			{
				if (!Element.Draggable) return;

				var parentBounds = Element.ParentView.Bounds;
				var frameNative = frame;

				var width = frameNative.Width/parentBounds.Width;
				var height =  frameNative.Height/parentBounds.Height;
				// With AbsoluteLayoutFlags.All, a proportional x places the left edge at
				// x·(parentWidth − width), hence the division by (1 − width fraction). For
				// example, a parent 400 wide with frame X 100 and width 200 gives a width of 0.5
				// and x = 100/400/0.5 = 0.5, and 0.5·(400 − 200) = 100. A fraction of 1 or more
				// gives 0.
				var x = (width < 1) ? frameNative.X / parentBounds.Width / (1-width) : 0;
				var y = (height < 1) ? frameNative.Y / parentBounds.Height / (1-height) : 0;
				var bounds = new Xamarin.Forms.Rectangle(x, y, width, height);

				Xamarin.Forms.AbsoluteLayout.SetLayoutFlags(Element, AbsoluteLayoutFlags.All);
				Xamarin.Forms.AbsoluteLayout.SetLayoutBounds(Element, bounds);            
			};

			SetNativeControl(view);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{         
			if (e.PropertyName == MarkerView.ShapeProperty.PropertyName) Control.Shape = Element.Shape;
			else if (e.PropertyName == MarkerView.MarkerColorProperty.PropertyName) Control.MarkerColor = Element.MarkerColor.ToAndroid();
			else if (e.PropertyName == MarkerView.HandlesVisibleProperty.PropertyName) Control.HandlesVisible = Element.HandlesVisible;
			else if (e.PropertyName == MarkerView.HighlightColorProperty.PropertyName) Control.HighlightColor = Element.HighlightColor.ToAndroid();
			else if (e.PropertyName == MarkerView.HighlightedProperty.PropertyName) Control.Highlighted = Element.Highlighted;
			else if (e.PropertyName == MarkerView.IconDataProperty.PropertyName) Control.SetIcon(Element.IconData);
			else base.OnElementPropertyChanged(sender, e);
		}
	}

}
