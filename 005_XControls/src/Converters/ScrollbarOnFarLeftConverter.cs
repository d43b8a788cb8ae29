/*
 * Turns a boxed double into true when it is above zero and false when it is zero, negative or
 * null; the value must be a double, and ConvertBack throws.
 */
using System;
using System.Windows.Data;

namespace XControls.Converters
{
    public class ScrollbarOnFarLeftConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return false;

            return (double)value > 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
