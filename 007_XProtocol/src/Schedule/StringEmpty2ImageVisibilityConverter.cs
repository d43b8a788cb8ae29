/*
 * Maps a bound string to a WPF visibility: null or empty text hides the target but keeps its
 * layout space, and any other text shows it. Converting back is not supported.
 */
using System;
using System.Windows;
using System.Globalization;
using System.Windows.Data;

namespace XProtocol.Schedule
{
    [ValueConversion(typeof(string), typeof(System.Windows.Visibility))]
    public class StringEmpty2ImageVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // A null value passes this cast, but a non-string value throws InvalidCastException.
            string str = (string)value;
            if (string.IsNullOrEmpty(str))
                return Visibility.Hidden;
            else
                return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
