/*
 * One-way converter that puts the parameter text, or a single space by default, in place of line
 * breaks.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Meltabex.Mobile.Converters
{
    public class ReplaceNewLineConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Environment.NewLine is replaced, which is "\n" on Android. A value that is not
            // a string gives null.
            return (value as string)?.Replace(Environment.NewLine, parameter as string ?? " ");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
