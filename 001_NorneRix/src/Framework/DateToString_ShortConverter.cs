/*
 * Binding converter between DateTime and a month/day/year string. Unlike DateToStringConverter, it
 * does not convert to local time.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	public class DateToString_ShortConverter : IValueConverter
	{
		public DateToString_ShortConverter ()
		{
		}

		#region IValueConverter implementation

		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null value stays null. The format uses the current culture, not the culture
			// argument.
			if (value != null) {
				var date = (DateTime)value;
				return String.Format ("{0}", date.ToString("MM/dd/yyyy")).ToUpper ();
			}

			return null;
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null value converts back to default(DateTime), which is DateTime.MinValue.
			if (value != null) {
				return System.Convert.ToDateTime (value);
			}

			return default(DateTime);
		}

		#endregion
	}
}
