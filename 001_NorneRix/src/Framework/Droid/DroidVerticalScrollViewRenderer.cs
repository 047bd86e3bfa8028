/*
 * Turns the platform scroll view into a vertical-only one. When an element is set, it lifts the
 * content out of any horizontal scroll wrapper and puts it directly in the view. It also reports
 * each scroll position to the element in device-independent units.
 */
using Android.Views;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsVerticalScrollView), typeof(NorneRix.Framework.Droid.DroidVerticalScrollViewRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidVerticalScrollViewRenderer : ScrollViewRenderer
	{
		protected override void OnElementChanged(VisualElementChangedEventArgs e)
		{
			base.OnElementChanged(e);

			// On element change, the old wrapper is emptied and removed if it is still present.
			if (e.OldElement != null)
			{
				var children = ViewGroup.GetChildAt(0) as ViewGroup;
				if (children is HorizontalScrollView)
				{
					children.RemoveAllViews();
					ViewGroup.RemoveViewAt(0);
				}
			}

 			if (e.NewElement != null)
			{
				var children = ViewGroup.GetChildAt(0) as ViewGroup;
				if (children is HorizontalScrollView)
				{
					var realLayout = children.GetChildAt(0);
					children.RemoveView(realLayout);
					// A scroll view hosts one direct child only, so the emptied wrapper goes first.
					ViewGroup.RemoveViewAt(0);
					ViewGroup.AddView(realLayout);
				}
			}
		}

		protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
		{
			base.OnScrollChanged(l, t, oldl, oldt);
			var feedFormsVerticalScrollView = Element as FormsVerticalScrollView;
			if (feedFormsVerticalScrollView != null)
			{
				// Pixel offsets are converted back to device-independent units before they reach
				// the element.
				feedFormsVerticalScrollView.OnScroll(new Point(Context.FromPixels(l), Context.FromPixels(t)));
			}
		}
	}
}
