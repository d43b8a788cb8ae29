/*
 * Selects the alarm bitmap for a boolean binding value: true gives StaticResources.UrgentONIamge,
 * and false or null gives UrgentOFFIamge.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace XControls.Converters
{
    [ValueConversion(typeof(Boolean), typeof(Image))]
    public class WarningToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return StaticResources.UrgentOFFIamge;

            // Any non-null value other than a boxed Boolean throws InvalidCastException at this
            // cast.
            var val = (Boolean)value;
            if (val)
                return StaticResources.UrgentONIamge;
            else
                return StaticResources.UrgentOFFIamge;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Bindings that use this converter must be one-way, since converting back always
            // throws.
            throw new NotSupportedException();
        }
    }
}
