/*
 * Classifies a response's MetaData by HTTP status. Codes 200–299, such as 204, count as success;
 * 304 or 404 count as failure.
 */
using NorneRix.Communication;

namespace NorneRix.Framework
{
	public static class MetaDataExtensions
	{
		public static bool IsStatusSuccess(this MetaData meta)
		{
			bool result = false;
			if((int)meta.StatusCode >= 200 && (int)meta.StatusCode < 300)
				result = true;
			return result; 
		}

		public static bool IsStatusFailure(this MetaData meta)
		{
			var result = !meta.IsStatusSuccess();
			return result; 
		}

	}
}
