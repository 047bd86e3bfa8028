using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.Framework;
using NorneRix.Framework.Droid;
using NorneRix.Proxies;
using Xamarin.Forms;

[assembly: Dependency(typeof(DroidContentFileHelper))]
namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// A recorded video is kept in the temp folder under the content's local file name (the recorder
	/// writes it there by its local id). Its upload is one upload session (the content's local id),
	/// sent in chunks; the new resource is the upload.
	/// </summary>
	public class DroidContentFileHelper : IContentFileHelper
	{
		const int ChunkSize = 512 * 1024;

		public string GetTempFilePath(string fileName)
		{
			return Path.Combine(Path.GetTempPath(), fileName);
		}

		public void DeleteFile(string fileName)
		{
			var path = GetTempFilePath(fileName);
			if (File.Exists(path))
				File.Delete(path);
		}

		/// <summary>
		/// A video recorded elsewhere (the content's Url, a local file) is copied to its local file.
		/// </summary>
		public void CacheVideo(CachedContent content)
		{
			if (content == null || content.LocalFilename == null)
				return;
			var path = GetTempFilePath(content.LocalFilename);
			if (!File.Exists(path) && !string.IsNullOrEmpty(content.Url) && File.Exists(content.Url))
				File.Copy(content.Url, path);
		}

		public async Task<Response<string>> AppendDataAsync(CachedContent content, IProgress<ProgressReport> progress)
		{
			var uploadId = content.LocalId;
			var path = GetTempFilePath(content.LocalFilename);
			if (!File.Exists(path))
			{
				return new Response<string> { StatusCode = HttpStatusCode.NotFound, Message = "No recorded video", IsSuccessStatusCode = false };
			}
			var data = File.ReadAllBytes(path);
			for (int index = 0, sent = 0; sent < data.Length; index++)
			{
				var chunk = new byte[Math.Min(ChunkSize, data.Length - sent)];
				Array.Copy(data, sent, chunk, 0, chunk.Length);
				var response = await UploadProxy.CreateAsync(uploadId, index, chunk);
				if (!response.IsSuccessStatusCode)
				{
					return new Response<string> { StatusCode = response.StatusCode, Message = response.Message, IsSuccessStatusCode = false };
				}
				sent += chunk.Length;
				progress?.Report(new ProgressReport { UploadId = uploadId, Progress = (float)sent / data.Length });
			}
			return new Response<string> { StatusCode = HttpStatusCode.OK, IsSuccessStatusCode = true, Result = uploadId };
		}
	}
}
