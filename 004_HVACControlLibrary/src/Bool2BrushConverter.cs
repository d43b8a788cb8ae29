/*
 * Picks one of two brushes for a boolean binding. On and Off are set by the user of the converter,
 * usually in XAML, and Convert only chooses between them.
 */
namespace HVACControlLibrary
{
    using System;
    using System.Windows.Media;
    using System.Windows.Data;
    using System.Globalization;

    [ValueConversion(typeof(bool), typeof(Brush))]   
    public class Bool2BrushConverter : IValueConverter
    {
        public Brush On { get; set; }
        public Brush Off { get; set; }

        public object Convert(object value, Type targetType, object paramger, CultureInfo culture)
        {
            // A null value gets the Off brush, so a missing source reads the same as false.
            if (value == null)
               return Off;

            // A boxed value of any type other than bool throws InvalidCastException here.
            bool b = (bool)value;
            if (b)
                return On;
            return Off;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
