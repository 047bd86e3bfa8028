// Stands in for Xamarin.Forms.Platform.Android.FrameRenderer: the renderer of a Forms Frame.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public class FrameRenderer : VisualElementRenderer<Frame>
	{
		public FrameRenderer (Context context) : base (context)
		{
		}

		public FrameRenderer ()
		{
		}
	}
}
