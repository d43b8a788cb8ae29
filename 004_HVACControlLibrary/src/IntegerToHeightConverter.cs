/*
 * Scales a percentage to a height, taking a fraction of FullHeight so the result can drive an
 * element's size.
 */
namespace HVACControlLibrary
{
    using System;
    using System.Windows.Data;

    [ValueConversion(typeof(int), typeof(double))]
    internal class IntegerToHeightConverter : IValueConverter
    {
        public double FullHeight { get; set; }

        public object Convert(object value, Type targetType, object paramger, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return 0;

            int numvalue = (int)value;

            // Only the upper end is clamped. With FullHeight 200, a value of 30 gives 60 and 150
            // gives 200, while -10 passes through and gives -20.
            if (numvalue > 100)
                numvalue = 100;

            return FullHeight * (double)((double)numvalue / (double)100);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
