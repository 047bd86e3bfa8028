/*
 * Replaces the HorizontalScrollView created by the stock ScrollViewRenderer with a
 * DroidHorizontalScrollView, so horizontal scroll offsets can be reported to
 * FormsHorizontalScrollView. On a new element, the content is moved out of the stock view into the
 * new one, which is then added to the renderer's view group. OnLayout sizes it, and Dispose
 * unhooks its Scrolled handler. Each scroll event converts the pixel offset to Forms units and
 * passes it to the element's OnScroll.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using NorneRix.Framework;
using NorneRix.Framework.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(FormsHorizontalScrollView), typeof(DroidHorizontalScrollViewRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidHorizontalScrollViewRenderer : ScrollViewRenderer
	{		
		private DroidHorizontalScrollView horizontalScrollView;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Clear the horizontal scroll view.
				ClearHorizontalScrollView();
			}

			base.Dispose(disposing);
		}

		protected override void OnElementChanged(VisualElementChangedEventArgs e)
		{
			base.OnElementChanged(e);
			
			if (e.OldElement != null)
			{
			}

			if (e.NewElement != null)
			{
				// Get the horizontal scroll view.
				var child = this.ViewGroup.GetChildAt(0) as ViewGroup;
				// Only a stock horizontal scroll view is swapped; otherwise nothing is replaced
				// and horizontalScrollView stays null, which OnLayout checks.
				if (child is HorizontalScrollView)
				{
					// Clear the existing horizontal scroll view.
					ClearHorizontalScrollView();
					
					// Remove the child.
					var newChild = child.GetChildAt(0);
					// The content must be detached from its old parent before it can be added to
					// the new scroll view, because an Android view can have only one parent.
					child.RemoveAllViews();			
					this.ViewGroup.RemoveViewAt(0);		
					
					// Create the new horizontal scroll view.
					horizontalScrollView = new DroidHorizontalScrollView(this.Context);
					horizontalScrollView.Scrolled += HandleHorizontalScrollViewScrolled;
					
					// Add the child to the new horizontal scroll view.
					horizontalScrollView.AddView(newChild);

					// Add the horizontal scroll view.
					this.ViewGroup.AddView(horizontalScrollView);
				}
			}
		}
		
		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
            if (horizontalScrollView != null)
            {
                // Fills the renderer's width and uses the larger of the laid-out height and the
                // element's Height in pixels; for example, a 100-pixel layout with Height 60 at
                // density 2 gives 120.
                horizontalScrollView.Layout(0, 0, right - left, System.Math.Max(bottom - top, (int)Context.ToPixels(Element.Height)));
            }
        }
		
		/// <summary>
		/// Unsubscribes before dropping the reference, so the old view no longer calls back into
		/// this renderer.
		/// </summary>
		private void ClearHorizontalScrollView()
		{
			if (horizontalScrollView != null)
			{
				horizontalScrollView.Scrolled -= HandleHorizontalScrollViewScrolled;
				horizontalScrollView = null;
			}
		}

		private void HandleHorizontalScrollViewScrolled(object sender, DroidHorizontalScrollView.ScrollChangedEventArgs args)
        {	
			var horizontalScrollView = Element as FormsHorizontalScrollView;
			if (horizontalScrollView != null)
			{
				// The offset is in horizontal pixels and FromPixels converts it to Forms units;
				// 300 pixels at density 2 becomes 150. Y is always reported as 0.
				horizontalScrollView.OnScroll(new Point(Context.FromPixels(args.Offset), 0));
			}
        }
	}
}
