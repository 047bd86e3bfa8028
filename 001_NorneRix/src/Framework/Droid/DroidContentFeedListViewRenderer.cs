/*
 * Drives video autoplay in a content feed list on Android. A scroll listener is attached when the
 * renderer gets an element, and it finds the row under the vertical middle of the list. It then
 * searches that row's view tree for a hyper-media player renderer to start. The listener is built
 * once in the constructor and keeps the renderer, so it can reach both the native list and the
 * Forms element. Whenever the middle row changes, the row is resolved to a view, either an
 * attached child or a fresh view from the adapter, and the first player found is started if the
 * element allows autoplay. Changing the items source nudges the list so the listener runs again,
 * and detaching or disposing removes the listener.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Views;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsContentFeedListView), typeof(NorneRix.Framework.Droid.DroidContentFeedListViewRenderer))]
namespace NorneRix.Framework.Droid
{
	public  class DroidContentFeedListViewRenderer : ListViewRenderer
	{
		public class CustomOnScrollListener : Java.Lang.Object, AbsListView.IOnScrollListener
		{
			/// <summary>
			/// Index of the row last found under the list's middle; starting at -1 means the first
			/// measurable scroll always counts as a change.
			/// </summary>
			private int LastItem = -1; 
			private DroidContentFeedListViewRenderer Renderer { get; set; }

			public CustomOnScrollListener (DroidContentFeedListViewRenderer renderer)
			{
				this.Renderer = renderer;

				this.lastScrollPost = 0;
			}
				
			private double lastScrollPost {	get;set;}

			public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
			{
				var first = GetViewByPosition (firstVisibleItem);

				if (first == null)
					return;

				// A row with zero height gives no usable position, which is the case before the
				// row has been laid out.
				if (first.Height > 0) {
					var itemHeight = first.Height;
					// Estimates the scrolled distance in pixels by assuming every row has the
					// first visible row's height: rows 300 high, first visible position 2 and its
					// top at -100 give 100 + 600 = 700.
					var offset = -first.Top + view.FirstVisiblePosition * first.Height;
					double y = 0;

					y = offset + (view.Height * .50);

					// Continuing the example, a list 1000 high gives y = 700 + 500 = 1200, so row
					// 1200 / 300 = 4 sits under the middle.
					var item = (int)(y / itemHeight);

					lastScrollPost = offset;


					if (LastItem != item) 
					{
						// Set before the view lookup, so a row whose view cannot be resolved is
						// not tried again until a different row reaches the middle.
						LastItem = item;
						Console.WriteLine (item);

						var v = GetViewByPosition (item);
						if (v == null) {
							return;
						}

						this.PlayAnySubviews (v);
					}
				}

			}

			/// <summary>
			/// Positions inside the visible range map to attached children by their offset from the
			/// first visible position. Other positions get a new, unattached view from the adapter,
			/// and any exception there yields null.
			/// </summary>
			public Android.Views.View GetViewByPosition(int pos)
			{
				var listview = Renderer.Control;
				int firstListItemPosition = listview.FirstVisiblePosition;
				int lastListItemPosition = firstListItemPosition + listview.ChildCount - 1;

				if (pos < firstListItemPosition || pos > lastListItemPosition )
				{
					try
					{
						return listview.Adapter.GetView(pos, null, listview);
					}
					catch (System.Exception)
					{
						return null;
					}
				}
				else
				{
					int childIndex = pos - firstListItemPosition;
					return listview.GetChildAt(childIndex);
				}
			}

			/// <summary>
			/// Depth-first search that stops at the first player found and returns true for it even
			/// when autoplay is off, so at most one player per row is considered. A view that is
			/// itself a player is not searched into.
			/// </summary>
			bool PlayAnySubviews(object viewAsObject)
			{
				var viewGroup = viewAsObject as ViewGroup;
				var hmp = viewAsObject as NORDEMEX.SDK.Android.Controls.HyperMediaPlayerRenderer;

				var isHyperMediaPlayerRenderer = true;

				if (hmp == null)
					isHyperMediaPlayerRenderer = false;

				if (isHyperMediaPlayerRenderer) {

					var contentFeedListView = (Renderer.Element as FormsContentFeedListView);

					if (contentFeedListView.ShouldAutoPlayVideos) {
						hmp.Element.Play ();
					}	

					return true;

				} else if (viewGroup != null) {
					for( var i = 0; i < viewGroup.ChildCount; i ++ )
					{
						var subview = viewGroup.GetChildAt (i);	

						var found = PlayAnySubviews (subview);

						if (found) {
							return true;
						}
					}

					return false;
				}

				return false;

			}

			public void OnScrollStateChanged (AbsListView view, ScrollState scrollState)
			{
	        }

		}

        /// <summary>
        /// Keeps the listener from being attached twice and records whether it must be removed when
        /// the element goes away.
        /// </summary>
        public bool observeringContentOffset = false;
		
		public DroidContentFeedListViewRenderer ()
		{
			this.ContentOffsetHandler = new CustomOnScrollListener (this);
		}

		private CustomOnScrollListener ContentOffsetHandler { get; set; }

		#region overrides

		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> e)
		{
			base.OnElementChanged(e);

            if (e.NewElement != null && !observeringContentOffset)
            {
                observeringContentOffset = true;
                this.Control.SetOnScrollListener(this.ContentOffsetHandler);
            }

            if (e.OldElement != null && e.NewElement == null && this.Control != null && observeringContentOffset)
            {
                observeringContentOffset = false;
                this.Control.SetOnScrollListener(null);
            }
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			var platformListView = (this.Element as FormsContentFeedListView);

			if( e.PropertyName.Equals(FormsContentFeedListView.ShouldAutoPlayVideosProperty.PropertyName) )
			{
			}
			else if( e.PropertyName == ItemsView<Cell>.ItemsSourceProperty.PropertyName )
			{
				// Scrolls by one pixel over 100 ms so the scroll listener runs for the new items
				// without a user scroll.
				Control.SmoothScrollBy (1, 100);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && Control != null)
			{
				Control.SetOnScrollListener(null);
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
