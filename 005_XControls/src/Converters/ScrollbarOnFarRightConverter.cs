/*
 * Returns true only when the first two inputs summed stay below the third, compared after rounding
 * to two decimals; a null array, null input or NaN input gives false, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace XControls.Converters
{
    public class ScrollbarOnFarRightConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return false;

            // Indexes three values, so the binding must supply at least three.
            if (values[0] == null || values[1] == null || values[2] == null)
                return false;

            if (values[0].Equals(double.NaN) || values[1].Equals(double.NaN) || values[2].Equals(double.NaN))
                return false;

            double firstValue = 0, secondValue = 0, thirdValue = 0;
            // TryParse leaves 0 on failure, and it parses with the same culture that ToString
            // used.
            double.TryParse(values[0].ToString(), out firstValue);
            double.TryParse(values[1].ToString(), out secondValue);
            double.TryParse(values[2].ToString(), out thirdValue);

            // Example: 10.004 + 89.99 rounds to 99.99, below 100.00, so true; 10.001 + 89.999
            // rounds to 100.00, not below 100.00, so false.
            var ret = Math.Round(firstValue + secondValue, 2) < Math.Round(thirdValue, 2);
            return ret;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
