/*
 * A Xamarin.Forms View subclass with only an empty constructor and no properties.
 */
using Android.Graphics;
using Android.Media;
using NorneRix.App;
using Xamarin.Forms;

namespace NorneRix.App
{
	public class VideoThumbnailImage : View
	{

		public VideoThumbnailImage()
		{}
	}
}
