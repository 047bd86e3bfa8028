// Stand-in for the ExoPlayer 1.x library (com.google.android.exoplayer.util), the video renderer
// that can't be had here: ParsableByteArray (named in binding signatures) and ManifestFetcher, which
// loads a manifest through a data source and a parser off the calling thread, and hands it (or the
// error) back on that thread (its SynchronizationContext; without one, on the loading thread).
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Xamarin.Exoplayer.Upstream;

namespace Xamarin.Exoplayer.Util
{
	public sealed class ParsableByteArray : Java.Lang.Object
	{
	}

	public sealed class ManifestFetcher : Java.Lang.Object
	{
		readonly string manifestUri;
		readonly IUriDataSource uriDataSource;
		readonly UriLoadable.IParser parser;

		public ManifestFetcher (string manifestUri, IUriDataSource uriDataSource, UriLoadable.IParser parser)
		{
			this.manifestUri = manifestUri;
			this.uriDataSource = uriDataSource;
			this.parser = parser;
		}

		// Loads the manifest once.
		public void SingleLoad (Looper callbackLooper, IManifestCallback callback)
		{
			var context = SynchronizationContext.Current;
			Task.Run (() => {
				Java.Lang.Object manifest = null;
				Java.IO.IOException error = null;
				try {
					manifest = Load ();
				} catch (Java.IO.IOException e) {
					error = e;
				}
				Action report = () => {
					if (error != null)
						callback.OnSingleManifestError (error);
					else
						callback.OnSingleManifest (manifest);
				};
				if (context == null)
					report ();
				else
					context.Post (_ => report (), null);
			});
		}

		Java.Lang.Object Load ()
		{
			var data = new MemoryStream ();
			try {
				uriDataSource.Open (new DataSpec (Android.Net.Uri.Parse (manifestUri)));
				var buffer = new byte [4096];
				int count;
				while ((count = uriDataSource.Read (buffer, 0, buffer.Length)) > 0)
					data.Write (buffer, 0, count);
			} finally {
				uriDataSource.Close ();
			}
			data.Position = 0;
			return parser.Parse (uriDataSource.Uri, data);
		}

		public interface IManifestCallback : IJavaObject
		{
			void OnSingleManifest (Java.Lang.Object manifest);
			void OnSingleManifestError (Java.IO.IOException e);
		}

		// A manifest that may name the address to load it from next time.
		public interface IRedirectingManifest : IJavaObject
		{
		}
	}
}
