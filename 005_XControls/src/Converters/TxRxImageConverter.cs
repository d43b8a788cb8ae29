/*
 * Chooses an LED bitmap for a boolean binding value with the same mapping as
 * StatusToImageConverter: true yields StaticResources.GreenLED, and false or null yields GrayLED.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace XControls.Converters
{
    [ValueConversion(typeof(Boolean), typeof(Image))]
    public class TxRxImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return StaticResources.GrayLED;

            // Only a boxed Boolean is accepted here; a value of another type throws
            // InvalidCastException.
            var val = (Boolean)value;
            if (val)
                return StaticResources.GreenLED;
            else
                return StaticResources.GrayLED;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion is one-way.
            throw new NotSupportedException();
        }
    }
}
