using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.SDK.Mobile;
using Xunit;

namespace NorneRix.Tests.Sdk
{
	/// <summary>
	/// The convert and upload job of NORDEMEXHelper, as the SDK example runs it: a video (a file or
	/// a stream) becomes an asset of the store, with its rotation, is uploaded to the node, its
	/// progress reaching 100, and the HLS proxy serves it.
	/// </summary>
	public class ConvertUploadTests
	{
		[Theory]
		[InlineData ("file", true)]
		[InlineData ("stream", true)]
		[InlineData ("missing", false)]
		public async Task ConvertsAVideoToAnAssetUploadsAndServesIt (string source, bool converts)
		{
			var folder = Directory.CreateTempSubdirectory ("sdk-upload-").FullName;
			var video = Path.Combine (folder, "clip.mp4");
			if (source != "missing")
				TestMedia.MakeClip (video, 90, 2);
			var helper = NORDEMEXHelper.Instance;
			int[] ports = Enumerable.Range (0, 3).Select (_ => FreePort ()).ToArray ();
			// The device's cache of the node's assets, in the test's folder.
			FileStore.DefaultHyperStoreRootFolder = Path.Combine (folder, "HyperStore");
			helper.InitializeCacheStore ("http", "127.0.0.1", ports [0].ToString ());

			var job = helper.CreateConvertUploadJob (source == "stream" ? null : video, "http", "127.0.0.1", ports [1].ToString ());
			if (source == "stream")
				job.LocalFileStream = new MemoryStream (File.ReadAllBytes (video));
			float progress = 0;
			job.OnJobProgress += j => progress = j.UploadPercentage;

			Assert.Equal (converts, await helper.MovieToAssetAsync (job));
			Assert.Equal (converts, job.SuccessfulAssetCreation);
			if (converts) {
				Assert.Equal (source == "stream" ? "StreamOnly" : video, job.LocalFileName);
				Assert.Equal (90, job.StandardRotation);
				Assert.True (await helper.UploadAssetToNodeAsync (job).WaitAsync (TimeSpan.FromSeconds (30)));
				Assert.Equal (100f, progress);
				helper.StartHlsProxy (ports [2]);
				var playlist = await new HttpClient ().GetStringAsync ("http://127.0.0.1:" + ports [2] + "/" + job.LocalAsset.Id + "/asset.m3u8");
				Assert.Equal (new[] { "0.ts", "1.ts" }, playlist.Split ('\n').Where (line => line.EndsWith (".ts")));
			}
			foreach (var store in new[] { helper.test.RootFolder, job.RemoteNetHyperStore.RootFolder, folder })
				Directory.Delete (store, true);
		}

		static int FreePort ()
		{
			var listener = new TcpListener (System.Net.IPAddress.Loopback, 0);
			listener.Start ();
			int port = ((System.Net.IPEndPoint) listener.LocalEndpoint).Port;
			listener.Stop ();
			return port;
		}
	}
}
