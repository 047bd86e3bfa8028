/*
 * One-way binding converter that shows a DateTime in local time as weekday, short month, day and
 * hour with an AM/PM marker, all uppercased.
 */
using System;
using System.Globalization;

using Xamarin.Forms;

namespace NorneRix.Framework
{
	public class DateToStringConverter : IValueConverter
	{
		public DateToStringConverter()
		{
		}

		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			var date = (DateTime)value;

			return String.Format("{0}", date.ToLocalTime().ToString("dddd MMM dd, h tt")).ToUpper();
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException ();
		}
	}
}
