/*
 * Maps a bool, or text such as "true", to a bool, and writes a bool back as text.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Meltabex.Mobile.Converters
{
    public class StringToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool flag)
            {
                return flag;
            }

            // bool.TryParse ignores case and surrounding spaces. Null, non-string values and any
            // text other than true or false give false.
            return bool.TryParse(value as string, out var parsed) && parsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Writes "True" or "False"; any non-bool value gives null.
            return value is bool flag ? flag.ToString() : null;
        }
    }
}
