// Stands in for Xamarin.Forms.Platform.Android.ViewRenderer<TView, TNativeView> and ViewRenderer:
// a renderer that shows its Forms view through one native Android view, its Control, set with
// SetNativeControl (which puts it in the renderer, in place of the one before), and measured as it.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
		where TView : View where TNativeView : global::Android.Views.View
	{
		protected ViewRenderer (Context context) : base (context)
		{
		}

		protected ViewRenderer ()
		{
		}

		public TNativeView Control { get; private set; }

		// The renderer is as big as its control wants to be.
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			if (Control == null) {
				base.OnMeasure (widthMeasureSpec, heightMeasureSpec);
				return;
			}
			Control.Measure (widthMeasureSpec, heightMeasureSpec);
			SetMeasuredDimension (Control.MeasuredWidth, Control.MeasuredHeight);
		}

		protected void SetNativeControl (TNativeView control)
		{
			if (Control != null)
				RemoveView (Control);
			Control = control;
			if (control != null) {
				AddView (control);
				control.Layout (0, 0, Width, Height);
			}
		}
	}

	public abstract class ViewRenderer : ViewRenderer<View, global::Android.Views.View>
	{
		protected ViewRenderer (Context context) : base (context)
		{
		}

		protected ViewRenderer ()
		{
		}
	}
}
