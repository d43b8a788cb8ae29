/*
 * Maps a bool to Visibility inversely: true collapses the element and false shows it.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Facilities.XConverter
{
    [ValueConversion( typeof(bool),typeof(Visibility) )]
    class BoolToVisibilityConverter2 : IValueConverter
    {
        public object Convert(object value, Type targetType, object paramger, System.Globalization.CultureInfo culture)
        {
            // A null source is treated as hidden instead of reaching the unboxing cast below,
            // which would throw.
            if (value == null)
            {
                return Visibility.Collapsed;
            }

            bool bBool = (bool)value;
            if (bBool)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        /// <summary>
        /// Only one-way bindings are supported; converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
