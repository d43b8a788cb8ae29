using System;
using System.Globalization;
using System.Windows.Data;

namespace XProtocol
{
    /// <summary>
    /// A number with zero decimals and comma group
    /// separators (format "N0": 12.5 gives "13", 1234 gives "1,234"). Null gives an empty
    /// string; a value that is not a number is shown as its text. One-way only.
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class ZeroDecimalcommaFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            return string.Format(culture, "{0:N0}", value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
