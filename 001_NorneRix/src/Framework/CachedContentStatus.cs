/*
 * States of a cached content item, from empty through recording to a failed upload.
 */
namespace NorneRix.Framework
{
	public enum CachedContentStatus
	{
		Empty,
		NoLocalData,
		HasLocalData,
		Recording,
		Uploading,
		UploadFailed
	}
}
