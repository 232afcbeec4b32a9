/*
 * Value converter that turns a bound DateTimeOffset, DateTime or parseable string into a DateTime,
 * and a DateTime back into a DateTimeOffset.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Meltabex.Mobile.Converters
{
    public class DateTimeOffsetToDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DateTimeOffset offset:
                    // Shifted into device local time. For example, 10:00 at +00:00 shows as 12:00
                    // on a device at UTC+2.
                    return offset.LocalDateTime;
                case DateTime date:
                    return date;
                // Strings are parsed with the invariant culture, so the device language does not
                // change how they are read.
                case string text when DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed):
                    return parsed.LocalDateTime;
                default:
                    // Null, unparseable text and any other type fall back to today, so an empty
                    // value shows today's date.
                    return DateTime.Today;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A DateTime of unspecified kind is taken as local and gets the device's offset; a
            // non-DateTime value gives null.
            return value is DateTime date ? new DateTimeOffset(date) : (object)null;
        }
    }
}
