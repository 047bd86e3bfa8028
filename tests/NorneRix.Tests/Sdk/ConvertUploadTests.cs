using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.SDK.Mobile;
using Xunit;

namespace NorneRix.Tests.Sdk
{
	/// <summary>
	/// The convert and upload job of NORDEMEXHelper: a video (a file or a stream) becomes an asset
	/// of the local store, with its rotation, then is copied to the node, its progress reaching 100.
	/// </summary>
	public class ConvertUploadTests
	{
		[Theory]
		[InlineData ("file", true)]
		[InlineData ("stream", true)]
		[InlineData ("missing", false)]
		public async Task ConvertsAVideoToAnAssetAndUploadsItToTheNode (string source, bool converts)
		{
			var folder = Path.Combine (Path.GetTempPath (), "sdk-upload-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (folder);
			var video = Path.Combine (folder, "clip.mp4");
			if (source != "missing")
				TestMedia.MakeClip (video, 90);
			var helper = NORDEMEXHelper.Instance;
			helper.Initialize (Path.Combine (folder, "store"));
			var port = new Random ().Next (20000, 60000).ToString ();

			var job = helper.CreateConvertUploadJob (source == "stream" ? null : video, "http", "127.0.0.1", port);
			if (source == "stream")
				job.LocalFileStream = new MemoryStream (File.ReadAllBytes (video));
			var progress = new List<float> ();
			job.OnJobProgress += j => { lock (progress) progress.Add (j.UploadPercentage); };

			Assert.Equal (converts, await helper.MovieToAssetAsync (job));
			Assert.Equal (converts, job.SuccessfulAssetCreation);
			if (converts) {
				Assert.Equal (90, job.StandardRotation);
				Assert.True (await helper.UploadAssetToNodeAsync (job).WaitAsync (TimeSpan.FromSeconds (30)));
				Assert.Equal (100f, progress.Last ());
				var uploaded = await job.RemoteNetHyperStore.ExecuteAsync (new RetrieveAssetArgs { AssetId = job.LocalAsset.Id });
				Assert.Equal ("90", uploaded.DefaultVideoTrack.MetaData.Default.GetString (HyperTrack.VideoRotationDegreesName));
			}
			Directory.Delete (job.RemoteNetHyperStore.RootFolder, true);
			Directory.Delete (folder, true);
		}
	}
}
