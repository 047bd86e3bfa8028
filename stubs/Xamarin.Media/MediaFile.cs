// Stands in for Xamarin.Media.MediaFile of Xamarin.Mobile: a photo or video taken or picked, by its path.
namespace Xamarin.Media
{
	public class MediaFile
	{
		public MediaFile(string path)
		{
			Path = path;
		}

		public string Path { get; private set; }
	}
}
