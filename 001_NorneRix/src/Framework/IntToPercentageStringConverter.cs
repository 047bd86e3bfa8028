/*
 * One-way converter that renders a fraction as a percent string; ConvertBack is not supported.
 */
using System;
using System.Globalization;

using Xamarin.Forms;

namespace NorneRix.Framework
{
	public class IntToPercentageStringConverter : IValueConverter
	{
		public IntToPercentageStringConverter ()
		{
		}

		#region IValueConverter implementation

		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Rounds to two decimals before scaling. For example, 0.254 becomes 0.25 and then
			// "25%", and an integer 1 becomes "100%".
			Double val = System.Convert.ToDouble (value);
			val = Math.Round (val, 2);
			val = val * 100;

			return String.Format ("{0}%", val.ToString ());
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException ();
		}

		#endregion
	}
}
