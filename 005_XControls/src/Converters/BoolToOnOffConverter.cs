/*
 * One-way WPF converter that turns a bool into one of two brushes from the XControls global
 * resource dictionary.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace XControls.Converters
{
    [ValueConversion(typeof(bool), typeof(SolidColorBrush))]
    public class BoolToOnOffConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object paramger, CultureInfo culture)
        {
            // A null value gives null. Any other value must be a bool, or the cast throws. Every
            // call loads a new ResourceDictionary from the pack URI. True returns the BR66 entry
            // and false returns BrDarkGray, and either result is null if the entry is not a
            // SolidColorBrush.
            if (value == null)
            {
                return null;
            }
            else
            {
                bool rv = (bool)value;

                ResourceDictionary rd = new ResourceDictionary();
                rd.Source = new Uri("/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);

                if (rv == true)
                {
                    return rd["BR66"] as SolidColorBrush;
                }
                else
                {
                    return rd["BrDarkGray"] as SolidColorBrush;
                }
            }
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // One-way only: any binding that writes back from the target throws here.
            throw new NotImplementedException();
        }
    }
}
