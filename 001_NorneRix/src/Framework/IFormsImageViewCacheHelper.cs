namespace NorneRix.Framework
{
	/// <summary>
	/// The cache of the images that FormsImageView loads by URL.
	/// </summary>
	public interface IFormsImageViewCacheHelper
	{
		void ClearCache();

		void Prepare(string url);

		void PrintCache();

		void Invalidate(string url);
	}
}
