// Stands in for the isolated storage that Xamarin.Forms' Android platform hands Forms core (for its
// image cache and the application's properties): a folder of the app's files, paths below it.
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	sealed class AppStore : IIsolatedStorageFile
	{
		internal static readonly string Root = System.IO.Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), ".isolated-storage");

		internal static string Path (string path)
		{
			Directory.CreateDirectory (Root);
			return System.IO.Path.Combine (Root, path);
		}

		public Task CreateDirectoryAsync (string path)
		{
			Directory.CreateDirectory (Path (path));
			return Task.CompletedTask;
		}

		public Task<bool> GetDirectoryExistsAsync (string path)
		{
			return Task.FromResult (Directory.Exists (Path (path)));
		}

		public Task<bool> GetFileExistsAsync (string path)
		{
			return Task.FromResult (File.Exists (Path (path)));
		}

		public Task<DateTimeOffset> GetLastWriteTimeAsync (string path)
		{
			return Task.FromResult (new DateTimeOffset (File.GetLastWriteTimeUtc (Path (path))));
		}

		public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access)
		{
			return Task.FromResult<Stream> (new FileStream (Path (path), mode, access));
		}

		public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access, FileShare share)
		{
			return Task.FromResult<Stream> (new FileStream (Path (path), mode, access, share));
		}
	}
}
