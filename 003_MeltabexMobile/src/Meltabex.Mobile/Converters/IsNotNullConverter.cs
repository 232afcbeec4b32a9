/*
 * Binding converter that maps any non-null value to true and null to false; it works one way only,
 * because converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Meltabex.Mobile.Converters
{
    public class IsNotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
