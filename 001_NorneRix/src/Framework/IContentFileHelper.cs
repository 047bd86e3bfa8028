using System;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.Proxies;

namespace NorneRix.Framework
{
	/// <summary>
	/// The files behind CachedContent: the recorded video kept on the phone and its upload.
	/// </summary>
	public interface IContentFileHelper
	{
		void DeleteFile(string fileName);

		string GetTempFilePath(string fileName);

		/// <summary>
		/// Keeps the video just recorded under the content's local file name.
		/// </summary>
		void CacheVideo(CachedContent content);

		/// <summary>
		/// Uploads the content's local file; the result holds the new resource id.
		/// </summary>
		Task<Response<string>> AppendDataAsync(CachedContent content, IProgress<ProgressReport> progress);
	}
}
