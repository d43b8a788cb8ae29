/*
 * Turns an integer into a flag for binding. Only positive numbers give true.
 */
namespace HVACControlLibrary
{
    using System;
    using System.Windows.Data;

    [ValueConversion(typeof(int), typeof(bool))]
    public class NumberToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object paramger, System.Globalization.CultureInfo culture)
        {
            // Null gives false, as do zero and negative values below.
            if (value == null)
                return false;

            int numvalue = (int)value;

            return numvalue > 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
