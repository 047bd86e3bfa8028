using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// An entry whose tap opens pickers of a number of days (from Days) and of hours (0 to 23); the
	/// interval picked is Interval.
	/// </summary>
	public class FormsTimeIntervalEntry : FormsEntry
	{
		public static readonly BindableProperty IntervalProperty =
			BindableProperty.Create(nameof(Interval), typeof(TimeSpan), typeof(FormsTimeIntervalEntry), TimeSpan.Zero, BindingMode.TwoWay);

		public TimeSpan Interval
		{
			get { return (TimeSpan)GetValue(IntervalProperty); }
			set { SetValue(IntervalProperty, value); }
		}

		/// <summary>
		/// The numbers of days offered, in order.
		/// </summary>
		public IList<int> Days { get; set; } = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 14, 21, 28 };

		public int DaysCount
		{
			get { return Days.Count; }
		}

		public int HoursCount
		{
			get { return 24; }
		}

		/// <summary>
		/// The index of the interval's days (the first when they are not offered).
		/// </summary>
		public int DaysIndex
		{
			get { return Math.Max(0, Days.IndexOf(Interval.Days)); }
		}

		public int HoursIndex
		{
			get { return Interval.Hours; }
		}

		public int DaysByIndex(int index)
		{
			return Days[index];
		}

		public string DaysToString(int days)
		{
			return days == 1 ? "1 day" : days + " days";
		}

		public string HoursToString(int hours)
		{
			return hours == 1 ? "1 hour" : hours + " hours";
		}

		public void SetValueByIndexes(int daysIndex, int hoursIndex)
		{
			Interval = TimeSpan.FromDays(DaysByIndex(daysIndex)) + TimeSpan.FromHours(hoursIndex);
		}
	}
}
