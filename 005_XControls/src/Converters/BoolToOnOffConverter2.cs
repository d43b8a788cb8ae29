/*
 * Converts a bool into a brush taken from the shared GlobalResourceDictionary: true gives the
 * "BR78" brush and false gives "BrDarkGray".
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace XControls.Converters
{
    [ValueConversion(typeof(bool), typeof(SolidColorBrush))]
    public class BoolToOnOffConverter2 : IValueConverter
    {

        public object Convert(object value, Type targetType, object paramger, CultureInfo culture)
        {
            // A null input returns null, and any value that is not a bool throws on the unboxing
            // cast below.
            if (value == null) return null;
            var b = (bool)value;

            // A new dictionary is loaded from the component resource on each call.
            ResourceDictionary dic = new ResourceDictionary();
            dic.Source = new Uri("/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);

            if (b == true)
                return dic["BR78"] as SolidColorBrush;
            else
                return dic["BrDarkGray"] as SolidColorBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
