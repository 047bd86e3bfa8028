/*
 * A Xamarin.Forms Image subclass with only an empty constructor and no members.
 */
using Android.Graphics;
using Android.Media;
using NorneRix.App;
using Xamarin.Forms;

namespace NorneRix.App
{
	public class VideoThumbnailRenderer : Image
	{

		public VideoThumbnailRenderer ()
		{}
	}
}
