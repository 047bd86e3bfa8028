/*
 * Turns an integer offset into a Thickness used as left indentation with a fixed top of 2. For
 * example, 12 gives (12, 2, 0, 0). The cast fails unless value is a boxed int, and ConvertBack
 * throws.
 */
using System;
using Xamarin.Forms;
using System.Globalization;

namespace NORDEMEX.SDK.Mobile.Shared
{
    public class OffsetToPaddingConvertor : IValueConverter
    {

        public OffsetToPaddingConvertor()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var offset = (int)value;
            return new Thickness(offset, 2, 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
