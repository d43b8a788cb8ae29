/*
 * Turns a 0 to 100 rate into a rotation angle of 0 to 90 degrees.
 */
namespace HVACControlLibrary
{
    using System;
    using System.Windows.Data;

    [ValueConversion(typeof(int), typeof(double))]
    public class Rate2Rotate90Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object paramger, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return 0;

            int numvalue = (int)value;

            // The value is reduced modulo 101, so 50 gives 45 degrees and 100 gives 90. A value of
            // 101 wraps to 0, 150 becomes 49 and gives 44.1, and -50 stays -50 and gives -45.
            numvalue %= 101;

            double rotate = (double)((double)numvalue / (double)100 * (double)90);

            return rotate;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
