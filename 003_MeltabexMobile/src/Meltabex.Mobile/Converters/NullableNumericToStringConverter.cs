/*
 * Shows a nullable number as invariant-culture text and parses edited text back. Blank or
 * unparseable input becomes null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Meltabex.Mobile.Converters
{
    public class NullableNumericToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? string.Empty : System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = (value as string)?.Trim();

            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            // Integers are tried first, so "42" returns a long 42, while "4.5" fails here and
            // falls through to become a double 4.5.
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var integer))
            {
                return integer;
            }

            // NumberStyles.Float does not allow thousands separators, so "1,000" gives null;
            // exponents such as "1e3" are accepted.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                return number;
            }

            return null;
        }
    }
}
