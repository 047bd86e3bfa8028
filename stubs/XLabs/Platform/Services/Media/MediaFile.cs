// Stands in for XLabs.Platform.Services.Media.MediaFile: a picked file, read from its path.
using System.IO;

namespace XLabs.Platform.Services.Media
{
	public class MediaFile
	{
		public MediaFile(string path)
		{
			Path = path;
		}

		public string Path { get; private set; }

		/// <summary>
		/// A new read stream on each call.
		/// </summary>
		public Stream Source
		{
			get { return File.OpenRead(Path); }
		}
	}
}
