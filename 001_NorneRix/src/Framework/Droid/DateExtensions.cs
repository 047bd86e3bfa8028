using System;

namespace NorneRix.Framework.Droid
{
	public static class DateExtensions
	{
		/// <summary>
		/// The instant as a UTC DateTime.
		/// </summary>
		public static DateTime ToDateTime(this Java.Util.Date date)
		{
			return DateTimeOffset.FromUnixTimeMilliseconds(date.Time).UtcDateTime;
		}
	}
}
