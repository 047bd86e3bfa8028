using System;
using System.Text;

namespace NorneRix.Framework
{
	public static class DateTimeExtensions
	{
		/// <summary>
		/// Returns a string representing the duration between the specified <paramref name="date"/> and now,
		/// with weeks, days and hours truncated to the nearest hour.
		/// </summary>
		/// <param name="date">The <see cref="DateTime"/> to the <paramref name="date"/>.</param>
		/// <returns>An <see cref="string"/> with the concatenated duration in weeks, days and hours e.g "5 weeks 5 days 12 hours".</returns>
		public static string DurationFromNow(this DateTime date)
		{
			DateTime now = DateTime.UtcNow;

			// A date compared against UtcNow should itself be in UTC. A past or current date gives
			// null.
			if (date.CompareTo(now) <= 0)
			{
				return null;
			}

			TimeSpan ts = date.Subtract(now);
			// For example, 40 days and 5 hours gives 5 weeks, 5 days and 5 hours. Minutes are
			// dropped.
			int weeks = ts.Days / 7;
			int days = ts.Days % 7;

			StringBuilder builder = new StringBuilder();

			int start = 0;
			AppendComponent(builder, weeks, "week", ref start);
			AppendComponent(builder, days, "day", ref start);
			AppendComponent(builder, ts.Hours, "hour", ref start);

			// start marks the last component that was appended, so "and " goes before it. The
			// check also skips it when only the first component is shown, giving "5 weeks 5 days
			// and 5 hours" or "2 hours".
			if (start > 0)
			{
				builder.Insert(start, "and ");
			}

			// Under one hour no component is appended, so the result is an empty string.
			return builder.ToString().Trim();
		}

		private static void AppendComponent(StringBuilder builder, int value, string unit, ref int start)
		{
			switch (value)
			{
			case 0:
				// intentionally ignored, as we don't want to display these
				break;
			case 1:
				start = builder.Length;
				builder.AppendFormat("1 {0} ", unit);
				break;
			default:
				start = builder.Length;
				builder.AppendFormat("{0} {1}s ", value, unit);
				break;
			}
		}
	}
}
