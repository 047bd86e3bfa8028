/*
 * Builds a test screen that stacks a label, two VideoSlider instances with different track images
 * and a MarkerEditor. A Check toolbar item prints the editor's MarkerBounds to the console. On
 * each size allocation the page finds the nearest MasterDetailPage ancestor and sets whether its
 * gesture is enabled.
 */
using System;
using Xamarin.Forms;
using NORDEMEX.Infrastructure;

namespace NORDEMEX.SDK.Mobile.Shared
{
	public class TestPage: ContentPage
	{
		public TestPage ()
		{
			this.ToolbarItems.Add (new ToolbarItem("Check", null, () => { 
				System.Console.WriteLine (markerEditor.MarkerBounds.ToString ());
			}));

			BackgroundColor = Xamarin.Forms.Color.Aqua;

			// Set only here and never cleared, so OnSizeAllocated always turns the gesture off.
			isInEditMode = true;
			markerEditor = new MarkerEditor {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,

			};

			var stackLayout = new StackLayout { Orientation = StackOrientation.Vertical };
			stackLayout.Children.Add ( new Label {Text = "Hello ContentPage"} );

			stackLayout.Children.Add ( new VideoSlider(0.0,1.0,0.5) {ImageThumbNormal = string.Empty, ImageTrackMaxNormal = new ResizableImageInfo("slider_normal_.png",new EdgeInsets(0,6,0,6)), ImageTrackMinNormal = new ResizableImageInfo("slider_filled_.png",new EdgeInsets(0,6,0,6)), HorizontalOptions = LayoutOptions.FillAndExpand} );
			stackLayout.Children.Add ( new VideoSlider(0.0,1.0,0.5) {ImageThumbNormal = "player_scrubber_thumb.png", ImageTrackMinNormal = new ResizableImageInfo("player_scrubber_played_track.png",EdgeInsets.Empty), ImageTrackMaxNormal = new ResizableImageInfo("player_scrubber_buffered_track.png",EdgeInsets.Empty), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.FillAndExpand} );
			stackLayout.Children.Add (markerEditor);
			Content = stackLayout;
		}

		bool isInEditMode;
		protected override void OnSizeAllocated (double width, double height)
		{
			base.OnSizeAllocated (width, height);

			bool isPortrait = height > width;

			// Walks up the parents and stops at the first MasterDetailPage; if there is none,
			// nothing changes.
			for (Element parent = this.Parent; parent != null; parent = parent.Parent)
			{
				MasterDetailPage mvp = parent as MasterDetailPage;
				if (mvp != null)
				{
					// The gesture is on only in portrait outside edit mode. For example, 400x800
					// is portrait, but with edit mode on the result is still false.
					bool masterPresent = isPortrait && !isInEditMode;
					mvp.IsGestureEnabled = masterPresent;
					break;
				}
			}
		}

		MarkerEditor markerEditor;

		void fq ()
		{
			System.Console.WriteLine (markerEditor.MarkerBounds.ToString ());
		}
	}
}
