/*
 * Picks one of two bitmap images for a boolean binding. On and Off are set by the user of the
 * converter, and null is treated like false, so a missing source shows the Off image.
 */
namespace HVACControlLibrary.ViewModels.Converters
{
    using System;
    using System.Windows.Data;
    using System.Windows.Media.Imaging;

    [ValueConversion(typeof(bool), typeof(BitmapImage))]
    public class Bool2ImageConverter : IValueConverter
    {
        public BitmapImage On { get; set; }
        public BitmapImage Off { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return Off;

            // A boxed value of any type other than bool throws InvalidCastException here.
            bool b = (bool)value;
            if (b)
                return On;
            return Off;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
