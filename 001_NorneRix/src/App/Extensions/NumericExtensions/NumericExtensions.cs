/*
 * Formats counts for display: below 1000 as is, below a million as thousands with at most one
 * decimal, otherwise as millions; e.g. 1500 gives "1.5K" and 2000000 gives "2M", while negatives
 * stay plain.
 */
namespace NorneRix.App.Extensions.NumericExtensions
{
	public static class NumericExtensions
	{
		public static string ToHumanFriendlyCount (this int value)
		{
			if (value < 1000)
			{
				return value.ToString();
			}
			else if (value < 1000000)
			{
				return string.Format("{0:0.#}K", value / 1000.0);
			}
			else
			{
				return string.Format("{0:0.#}M", value / 1000000.0);
			}
		}

		/// <summary>
		/// The long overload uses the same thresholds, so 2500000000 prints "2500M".
		/// </summary>
		public static string ToHumanFriendlyCount(this long value)
		{
			if (value < 1000L)
			{
				return value.ToString();
			}
			else if (value < 1000000L)
			{
				return string.Format("{0:0.#}K", value / 1000.0);
			}
			else
			{
				return string.Format("{0:0.#}M", value / 1000000.0);
			}
		}
	}
}
